/*
 * Replaces emoticon codes inside a chat label's text with emoticon prefabs and lays out the
 * remaining text as separate small labels around them. ShowEmotionLabel destroys the children made
 * by the previous call and then runs CutAndShowEmotionLabel. That method finds and orders the
 * emoticon matches, splits the text between them, wraps every part into lines within the label
 * width and assigns line heights. SortAllContentPart then moves each child to its computed
 * position. Results are kept in contentList and the Total fields, and every frame Update hides
 * emoticons whose world y leaves the band given by ChatRoomDataManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using IxdeZo.Data;

namespace IxdeZo.UI {
	/// <summary>
	/// 表情Label包含的基本信息
	/// </summary>
	[System.Serializable]
	public class EmotionBaseInfo {
		public string EmoText;//The string will be replaced by emotion
		public string PrefebName;//表情Prefeb名称
		/// <summary>
		/// Layout compares Width as-is with the label width, and Height with the scaled font size,
		/// not as a multiple of one character.
		/// </summary>
		public int Width;//表情宽度比，比如3代表3代表一个字符的宽度，1代表正常的字符宽度
		public int Height;//表情高度比

	}
	/// <summary>
	/// 表情Label分割出的Part的基本信息
	/// </summary>
	public class ContentPartData {
		public EmotionBaseInfo BaseInfo;
		/// <summary>
		/// Both ends are inclusive: a two-character code found at index 5 gives Start_Index 5 and
		/// End_Index 6.
		/// </summary>
		public int Start_Index;//在显示内容中开始位置
		public int End_Index;//在显示内容中的结束位置
		public int Line_Index;//在第几行
		/// <summary>
		/// For text parts x is the left edge, for emoticons it is the centre; y is set per line in
		/// the final pass.
		/// </summary>
		public Vector3 Pos = new Vector3(0.0f, 0.0f, 0.0f);
		public GameObject EmoGo;
	}
	
	public class UIEmotionLabel : UILabel {
		
		/// <summary>
		/// Serves as the minimum line height and as the one-character slack used when deciding
		/// where to break text.
		/// </summary>
		private float fontTrueSize;//比如18号字体，实际上占用24像素的位置
		public Vector3 DividedLabelScale = new Vector3(0.5f, 0.5f, 0.5f);//所有分割后的Label使用的缩放比例
		public int TotalHeight;//总高度
		public int TotalWidth;//总宽度
		public int Yspace = 2;//上下行的间隙
		public int TotalLineCount;//总行数
		public int Xspace;//表情左右和文字左右需要的间隙
		private string m_newEmotionText = String.Empty;
		/// <summary>
		/// Parts from the last layout in reading order; their children are destroyed at the start
		/// of the next ShowEmotionLabel.
		/// </summary>
		List<ContentPartData> contentList = new List<ContentPartData> ();
		
		public void ShowEmotionLabel () {
			m_newEmotionText = String.Empty;
			string content = text;
			// Font size scaled by this object's x scale; for example, size 18 at scale 1.5 gives
			// 27.
			fontTrueSize = fontSize * gameObject.transform.localScale.x;
			
			// Children created by earlier calls are destroyed before the list is cleared.
			foreach (ContentPartData oldData in contentList) {
				if (oldData.EmoGo != null) GameObject.Destroy (oldData.EmoGo);
			}
			contentList.Clear ();
			// Positions are only computed here; SortAllContentPart must follow to apply them.
			CutAndShowEmotionLabel (content);
			SortAllContentPart ();
			
		}
		/// <summary>
		/// 初步分割，分割表情，和分割文字，每个文字都要分割开来，目的是实现文字能够自动进行内容替换
		/// </summary>
		private void CutAndShowEmotionLabel (string str) {
			List<EmotionBaseInfo> emotionInfoList = MonoSingleton<LocalData>.Instance.EmotionInfoList;
			List<ContentPartData> tempContentList = new List<ContentPartData> ();
			foreach (EmotionBaseInfo emoInfo in emotionInfoList) {
				string tempStr = str;
				int offsetIndex = 0;
				// After each hit, matching continues in the remainder, and offsetIndex maps
				// positions back to the full text. For ':)' in 'ab:)c:)', the first hit spans 2–3,
				// the remainder is 'c:)', and the hit at 1 there becomes 5–6.
				while (tempStr.IndexOf (emoInfo.EmoText) != -1) {
					ContentPartData contentData = new ContentPartData ();
					contentData.BaseInfo = emoInfo;
					contentData.EmoGo = GameObject.Instantiate (GetEmoPrefeb(emoInfo.PrefebName)) as GameObject;
					contentData.EmoGo.transform.parent = gameObject.transform;
					contentData.EmoGo.transform.localScale = new Vector3 (1, 1, 1);//保持和gameObj比例一致
					contentData.Start_Index = tempStr.IndexOf (emoInfo.EmoText) + offsetIndex;
					contentData.End_Index = tempStr.IndexOf (emoInfo.EmoText) + emoInfo.EmoText.Length - 1 + offsetIndex;
					tempContentList.Add (contentData);
					// Overlapping emoticon strings from different entries are not merged here, so one
					// span can be matched twice; the sort below keeps only the earliest, longest match.
					offsetIndex += tempStr.IndexOf (emoInfo.EmoText) + emoInfo.EmoText.Length;
					tempStr = tempStr.Substring (tempStr.IndexOf (emoInfo.EmoText) + emoInfo.EmoText.Length);
				}
			}
			//按位置重新排序表情
			List<ContentPartData> sortedEmotionList = new List<ContentPartData> ();
			// Selection sort by start index, with the longer span first on ties; a part starting
			// at or before the last kept part's end is dropped and its prefab destroyed, so spans
			// 2–4 and 3–5 keep only 2–4.
			while (tempContentList.Count > 0) {
				ContentPartData minContent = tempContentList [0];
				foreach (ContentPartData contentPartData in tempContentList) {
					if (contentPartData.Start_Index < minContent.Start_Index
					    || (contentPartData.Start_Index == minContent.Start_Index && contentPartData.End_Index > minContent.End_Index)) minContent = contentPartData;
				}
				if (sortedEmotionList.Count > 0 && minContent.Start_Index <= sortedEmotionList [sortedEmotionList.Count - 1].End_Index)
					GameObject.Destroy (minContent.EmoGo);
				else
					sortedEmotionList.Add (minContent);
				tempContentList.Remove (minContent);
			}
			
			List<ContentPartData> sortedContentList = new List<ContentPartData> ();
			int curIndex = 0;
			for (int i = 0; i < sortedEmotionList.Count; i++) {
				//把表情之间的文字部分也设置成单独标签
				if (sortedEmotionList [i].Start_Index > curIndex) {
					// Text before each emoticon becomes its own label part, running from the
					// previous emoticon's end to just before this one.
					string subStr = str.Substring (curIndex, sortedEmotionList [i].Start_Index - curIndex);	
					string substr1 = str.Substring (sortedEmotionList [i].End_Index + 1);
					ContentPartData contentData = new ContentPartData ();
					contentData.BaseInfo = null;
					contentData.Start_Index = curIndex;
					contentData.End_Index = sortedEmotionList [i].Start_Index - 1;
					contentData.EmoGo = GameObject.Instantiate (GetEmoPrefeb("text")) as GameObject;
					contentData.EmoGo.GetComponent <UILabel>().text = subStr;
					contentData.EmoGo.transform.parent = gameObject.transform;
					contentData.EmoGo.transform.localScale = DividedLabelScale;
					sortedContentList.Add (contentData);
				}
				//保证表情在前面，否则后面无法排版
				sortedContentList.Add (sortedEmotionList [i]);
				//表情前部分单独处理
				curIndex = sortedEmotionList [i].End_Index + 1;
				
			}
			// A trailing text part is always added; if the text ends with an emoticon, it covers
			// no characters (End_Index one below Start_Index) and measures zero width.
			ContentPartData endContentData = new ContentPartData ();
			endContentData.BaseInfo = null;
			endContentData.Start_Index = curIndex;
			endContentData.End_Index = str.Length - 1;
			endContentData.EmoGo = GameObject.Instantiate (GetEmoPrefeb("text")) as GameObject;
			endContentData.EmoGo.GetComponent <UILabel>().text = str.Substring (curIndex);
			endContentData.EmoGo.transform.parent = gameObject.transform;
			endContentData.EmoGo.transform.localScale = DividedLabelScale;
			sortedContentList.Add (endContentData);
			
			// Wrapping below compares against this width, with usedWidth as the running x on the
			// current line and lineIndex as the current line.
			int maxWidth = this.width;//每一行显示的最大宽度
			int lineIndex = 0;//标志内容在第几行
			float usedWidth = 0.0f;//已经使用过的宽度
			for (int i = 0; i < sortedContentList.Count; i++) {
				//如果如果是文字，那么需要获取实际宽度，表情直接读取
				if (sortedContentList [i].BaseInfo == null) {
					string curText = str.Substring (sortedContentList [i].Start_Index,
					                                sortedContentList [i].End_Index - sortedContentList [i].Start_Index + 1);
					sortedContentList [i].EmoGo.GetComponent <UILabel> ().text = curText;
					// UpdateNGUIText loads this child's settings into NGUIText's shared static
					// state, so every measurement must come after it; the printed size is
					// multiplied by the child's scale to give parent units.
					sortedContentList [i].EmoGo.GetComponent <UILabel>().UpdateNGUIText();
					NGUIText.regionWidth++;
					NGUIText.Update(true);
					Vector2 tmpTextSize = NGUIText.CalculatePrintedSize (curText) * sortedContentList [i].EmoGo.transform.localScale.x;
					//如果本行能放下
					if (tmpTextSize.x <= (maxWidth - usedWidth)) {
						sortedContentList [i].Pos.x = usedWidth;
						sortedContentList [i].Line_Index = lineIndex;
						// Xspace is added after each part; if that passes the width, the next part
						// starts a new line.
						usedWidth = usedWidth + tmpTextSize.x + Xspace;
						if (usedWidth > maxWidth) {
							//该行已充满，另起一行
							usedWidth = 0.0f;
							lineIndex++;
						}
						contentList.Add (sortedContentList [i]);
						sortedContentList [i].EmoGo.GetComponent <UILabel>().text = curText;
					} else {
						//本行放不下了，试图截断
						string stillText = str.Substring (sortedContentList[i].Start_Index, 
						                                  sortedContentList [i].End_Index - sortedContentList [i].Start_Index + 1);
						int stillStart_Index = sortedContentList [i].Start_Index;
						// Searches for a prefix that still fits but leaves less than fontTrueSize
						// of room, which fills the current line; that prefix stays on this line
						// and the rest moves to the next one.
						for (int j = sortedContentList [i].Start_Index; j <= sortedContentList [i].End_Index; j++) {
							string tmpText = str.Substring (sortedContentList [i].Start_Index, j - sortedContentList [i].Start_Index + 1);
							sortedContentList [i].EmoGo.GetComponent <UILabel> ().UpdateNGUIText ();
							NGUIText.fontSize = sortedContentList [i].EmoGo.GetComponent <UILabel>().fontSize;
							NGUIText.Update(true);
							tmpTextSize = NGUIText.CalculatePrintedSize (tmpText) * sortedContentList [i].EmoGo.transform.localScale.x;
							if (tmpTextSize.x < (maxWidth - usedWidth)) {
								if ((tmpTextSize.x + fontTrueSize) > (maxWidth - usedWidth)) {
									//新建Content
									ContentPartData tempData = new ContentPartData ();
									tempData.BaseInfo = null;
									tempData.EmoGo = GameObject.Instantiate (GetEmoPrefeb("text")) as GameObject;
									tempData.EmoGo.GetComponent <UILabel>().text = tmpText;
									tempData.EmoGo.transform.parent = gameObject.transform;
									tempData.EmoGo.transform.localScale = DividedLabelScale;
									tempData.Pos.x = usedWidth;
									tempData.Line_Index = lineIndex;
									tempData.Start_Index = sortedContentList [i].Start_Index;
									tempData.End_Index = j;
									contentList.Add (tempData);
									usedWidth = 0.0f;
									lineIndex++;
									stillText = str.Substring (j + 1, sortedContentList [i].End_Index - j);
									stillStart_Index = j + 1;
									break;
								}
							}
						}
						// If no prefix was split off, the whole text moves to a fresh line; after
						// a split, usedWidth is already zero.
						if (usedWidth != 0) {
							//一行最先放不下的字符，空出一行
							usedWidth = 0.0f;
							lineIndex++;
						}
						//这时候再判断文字内容是否能够放在一行
						sortedContentList [i].EmoGo.GetComponent <UILabel> ().UpdateNGUIText ();
						NGUIText.fontSize = sortedContentList [i].EmoGo.GetComponent <UILabel>().fontSize;
						NGUIText.Update(true);
						// While the rest is wider than a full line, the longest prefix that fits
						// (one that one more character would overflow) is cut onto its own line at
						// x = 0.
						while ((NGUIText.CalculatePrintedSize (stillText) * sortedContentList [i].EmoGo.transform.localScale.x).x > maxWidth) {
							for (int j = stillStart_Index; j <= sortedContentList [i].End_Index - 1; j++) {
								string tmpStr1 = str.Substring (stillStart_Index, j - stillStart_Index + 1);
								string tmpStr2 = str.Substring (stillStart_Index, j - stillStart_Index + 2);
								if ((NGUIText.CalculatePrintedSize (tmpStr1) * sortedContentList [i].EmoGo.transform.localScale.x).x <= (maxWidth - usedWidth)) {
									if ((NGUIText.CalculatePrintedSize (tmpStr2) * sortedContentList [i].EmoGo.transform.localScale.x).x > (maxWidth - usedWidth)) {
										//新建Content
										ContentPartData tempData = new ContentPartData ();
										tempData.BaseInfo = null;
										tempData.EmoGo = GameObject.Instantiate (GetEmoPrefeb("text")) as GameObject;
										tempData.EmoGo.GetComponent <UILabel>().text = tmpStr1;
										tempData.EmoGo.transform.parent = gameObject.transform;
										tempData.EmoGo.transform.localScale = DividedLabelScale;
										tempData.Pos.x = 0;
										tempData.Line_Index = lineIndex;
										tempData.Start_Index = stillStart_Index;
										tempData.End_Index = j;
										contentList.Add (tempData);
										usedWidth = 0.0f;
										lineIndex++;
										stillText = str.Substring (j + 1, sortedContentList [i].End_Index - j);
										stillStart_Index = j + 1;
										break;
									}
								}
							}
							sortedContentList [i].EmoGo.GetComponent <UILabel> ().UpdateNGUIText ();
							NGUIText.fontSize = sortedContentList [i].EmoGo.GetComponent <UILabel>().fontSize;
							NGUIText.Update(true);
						}
						// The last piece, which fits on one line, starts at x = 0 on the current
						// line, and the next part continues after it.
						ContentPartData tempContentData = new ContentPartData ();
						tempContentData.BaseInfo = null;
						tempContentData.EmoGo = GameObject.Instantiate (GetEmoPrefeb("text")) as GameObject;
						tempContentData.EmoGo.GetComponent <UILabel>().text = stillText;
						tempContentData.EmoGo.transform.parent = gameObject.transform;
						tempContentData.EmoGo.transform.localScale = DividedLabelScale;
						tempContentData.Pos.x = 0;
						sortedContentList [i].EmoGo.GetComponent <UILabel> ().UpdateNGUIText ();
						NGUIText.fontSize = sortedContentList [i].EmoGo.GetComponent <UILabel>().fontSize;
						NGUIText.Update(true);
						float tmpUsedWidth = (NGUIText.CalculatePrintedSize (stillText) * sortedContentList [i].EmoGo.transform.localScale.x).x;
						tempContentData.Line_Index = lineIndex;
						tempContentData.Start_Index = stillStart_Index;
						tempContentData.End_Index = sortedContentList [i].End_Index;
						contentList.Add (tempContentData);
						usedWidth = tmpUsedWidth + Xspace;
						if (usedWidth > maxWidth) {
							//该行已充满，另起一行
							usedWidth = 0.0f;
							lineIndex++;
						}
						// The unsplit child is replaced by the pieces above, so it is destroyed
						// and never added to contentList.
						GameObject.Destroy (sortedContentList [i].EmoGo);
					}
				} else {
					int tmpWidth = sortedContentList [i].BaseInfo.Width;
					if (tmpWidth <= maxWidth - usedWidth) {
						// Emoticons are positioned by their centre: one of width 30 placed at
						// usedWidth 100 gets x = 115.
						sortedContentList [i].Pos.x = usedWidth + tmpWidth / 2;
						sortedContentList [i].Line_Index = lineIndex;
						usedWidth = usedWidth + tmpWidth + Xspace;
						//表情多余下一行
						if (usedWidth > maxWidth) {
							//该行已充满，另起一行
							usedWidth = 0.0f;
							lineIndex++;
						}
					} else {
						// An emoticon that does not fit goes to the next line, placed at its half
						// width, and that line's used width starts at its width plus Xspace.
						sortedContentList [i].Pos.x = tmpWidth / 2;
						//表情开始单独一行
						lineIndex++;
						sortedContentList [i].Line_Index = lineIndex;
						usedWidth = tmpWidth + Xspace;

					}
					contentList.Add (sortedContentList [i]);
				}
			}

			//初始化行高
			float nextLineNeedAdd = 0.0f;
			for (int i = 0; i <= lineIndex; i++) {//对于没行进行排版
				float MaxHeight = fontTrueSize;
				foreach (ContentPartData contentData in contentList) {
					if (contentData.Line_Index == i && contentData.BaseInfo != null)
					if (contentData.BaseInfo.Height > MaxHeight) MaxHeight = contentData.BaseInfo.Height;
				}
				MaxHeight += Yspace;
				nextLineNeedAdd = nextLineNeedAdd - MaxHeight;
				foreach (ContentPartData contentData in contentList) { 
					if (contentData.Line_Index == i)
						contentData.Pos.y = nextLineNeedAdd;
				}
				
			}
			// TotalHeight is the summed line height, 68 in the example above; a single line
			// reports its used width including the trailing Xspace, while several lines report the
			// full label width.
			TotalLineCount = lineIndex + 1;
			TotalHeight = (int)(-nextLineNeedAdd);
			if (TotalLineCount > 1)
				TotalWidth = width;
			else TotalWidth = (int)usedWidth;
		}
		
		/// <summary>
		/// Must run after CutAndShowEmotionLabel, which fills contentList and the Pos values copied
		/// here.
		/// </summary>
		private void SortAllContentPart () {
			foreach (ContentPartData data in contentList) {
				data.EmoGo.transform.localPosition = data.Pos;
			}
		}
		
		
		void Update () {
			CheckEmotionCut ();
		}
		
		/// <summary>
		/// Only emoticon parts are toggled: each stays active only while its world y lies strictly
		/// between the bottom and top thresholds, and text parts are left as they are.
		/// </summary>
		public void CheckEmotionCut () {
			foreach (ContentPartData data in contentList) {
				if (data.BaseInfo != null) {//只判定表情
					if ((data.EmoGo.transform.position.y > Singleton<ChatRoomDataManager>.Instance.EmotionBottomThreshold)
					    && (data.EmoGo.transform.position.y < Singleton<ChatRoomDataManager>.Instance.EmotionTopThreshold)) {
						data.EmoGo.SetActive (true);
					} else
						data.EmoGo.SetActive (false);
				}
			}
		}
		
		/// <summary>
		/// The name text selects the shared label prefab used for every text part; any other name
		/// is looked up directly as an emoticon.
		/// </summary>
		public GameObject GetEmoPrefeb (string name) {
			if(name == "text")
			return Singleton<ChatRoomDataManager>.Instance.GetEmotion("labelPrefeb");
			return Singleton<ChatRoomDataManager>.Instance.GetEmotion (name);
		}
	}	
}
