/*
 * Writes one chat message into this object's UILabel as "sender: content" on a single line,
 * dropping characters from the end until the printed width at font size 40 is at most 825, and
 * adding "..." when anything was cut.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using IxdeZo.Data;
public class MsgScrollLine : MonoBehaviour {
    public ChatLineData curline;
    
    public void InitMsgLine(ChatLineData inCD)
    {
        // Null input leaves both the label and curline as they were.
        if (inCD == null)
        {
            return;
        }
        curline = inCD;
        UILabel tempLabel = base.gameObject.GetComponent<UILabel>();
        bool bIsChanged = false;
        // Changes the caller's ChatLineData itself, so curline and anyone else holding it see the
        // newlines as spaces.
        inCD.Content = inCD.Content.Replace("\n", " ");
        // begins to trim
        string str = inCD.SenderName + ": " + inCD.Content;

        tempLabel.text = str;
        tempLabel.UpdateNGUIText();
        NGUIText.fontSize = 40;
        NGUIText.Update(true);
        // Halving here and doubling in the loop test cancel out, so the full printed width is what
        // gets compared with 825.
        Vector2 charNum = NGUIText.CalculatePrintedSize(tempLabel.text) / 2f;

        while (charNum.x * 2f > 825f)
        {
            str = str.Remove(str.Length - 1);
            bIsChanged = true;
            tempLabel.text = str;
            tempLabel.UpdateNGUIText();
            NGUIText.fontSize = 40;
            NGUIText.Update(true);
            charNum = NGUIText.CalculatePrintedSize(tempLabel.text) / 2f;
        }
        if (bIsChanged)
        {
            // The ellipsis is added after measuring, so the final text can be a little wider than
            // 825.
            tempLabel.text = tempLabel.text + "...";
        }
    }
    public void ClearMsgLine()
    {
        UILabel temp = base.gameObject.GetComponent<UILabel>();
        temp.text = string.Empty;
    }
}
