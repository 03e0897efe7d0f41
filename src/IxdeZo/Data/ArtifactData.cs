/*
 * Models artifacts with four levelled attribute bonuses that unlock as equipment refinement
 * progresses. ArtifactData is the table row. ArtifactInfo parses it into per-level ArtifactLvAttri
 * bonuses and refine requirements, keyed 1 to 4, with an activated flag and a doubled flag for
 * each level. An instance built from save data borrows its bonuses and requirements from the
 * template in ArtifactManager and restores only the flags, which GetSaveData writes back.
 * ActivateAttribute sets the flags, and GetFinalAttribute sums the bonuses of flagged levels,
 * counting doubled levels twice.
 */
using System;
using System.Collections.Generic;

namespace IxdeZo.Data
{
	[Serializable]
	public class ArtifactData
	{
		public int Id;
		public string Name;
		public int DungeonId;
		public string AttriLv1;
		public int AttriLv1NeedValue;
		public string AttriLv2;
		public int AttriLv2NeedValue;
		public string AttriLv3;
		public int AttriLv3NeedValue;
		public string AttriLv4;
		public int AttriLv4NeedValue;
	}

	[Serializable]
	public class ArtifactSaveData
	{
		public int Id;
		public int Level;
		public bool IsActivateAttri1;
		public bool IsActivateAttri2;
		public bool IsActivateAttri3;
		public bool IsActivateAttri4;
		public bool IsDoubleAttri1;
		public bool IsDoubleAttri2;
		public bool IsDoubleAttri3;
		public bool IsDoubleAttri4;
	}

	public class ArtifactLvAttri
	{
		public Dictionary<SLAttri, float> AttriDic = new Dictionary<SLAttri, float>();

		public ArtifactLvAttri( string attriDataString )
		{
			// The input is '$'-separated entries of the form Name#value, where Name must be an
			// SLAttri member. For example, A#5$B#2.5 maps A to 5 and B to 2.5. An unknown name, a
			// missing '#', an unparsable number or a repeated name makes this constructor throw.
			string[] attriStringList = attriDataString.Split( '$' );
			for ( int i = 0; i < attriStringList.Length; i++ )
			{
				string[] attriString = attriStringList[i].Split( '#' );
				SLAttri attri = (SLAttri)Enum.Parse( typeof( SLAttri ), attriString[0] );
				float value = float.Parse( attriString[1] );
				AttriDic.Add( attri, value );
			}
		}

		public SLAttribute GetSLAttri()
		{
			SLAttribute slAtt = new SLAttribute();
			foreach ( KeyValuePair<SLAttri, float> valuePair in AttriDic )
			{
				slAtt.SetAttri( valuePair.Key, valuePair.Value );
			}
			return slAtt;
		}
	}

	public class ArtifactInfo
	{
		public int Id { get; private set; }
		public string Name { get; private set; }
		public int UnlockDungeonId { get; private set; }
		public Dictionary<int, ArtifactLvAttri> ArtifactAttriData = new Dictionary<int, ArtifactLvAttri>();
		/// <summary>
		/// Maps each level from 1 to 4 to the value passed to GetReachedRefineNum; a level counts
		/// as reached when that call returns at least twice the level number.
		/// </summary>
		public Dictionary<int, int> ArtifactAttriNeedData = new Dictionary<int, int>();
		public Dictionary<int, bool> ActivateAttriList = new Dictionary<int, bool>();
		public Dictionary<int, bool> DoubledAttriList = new Dictionary<int, bool>();

		public bool CanActivate
		{
			get
			{
				// Returns true as soon as any level meets its refine requirement but is not yet
				// activated. For example, level 3 needs GetReachedRefineNum(need) >= 6, so a
				// result of 6 with ActivateAttriList[3] false returns true.
				foreach ( KeyValuePair<int, int> attriKeyPair in ArtifactAttriNeedData )
				{
					if ( Singleton<EquipRefineManager>.Instance.GetReachedRefineNum( attriKeyPair.Value ) >= attriKeyPair.Key * 2 )
					{
						if ( ActivateAttriList[attriKeyPair.Key] == false )
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		public bool CanDouble
		{
			get
			{
				foreach ( KeyValuePair<int, int> attriKeyPair in ArtifactAttriNeedData )
				{
					// Uses the same requirement test as CanActivate, but looks for levels not yet
					// doubled, and only while IsDouble holds for the owner.
					if ( Singleton<EquipRefineManager>.Instance.GetReachedRefineNum( attriKeyPair.Value ) >= attriKeyPair.Key * 2 )
					{
						if ( DoubledAttriList[attriKeyPair.Key] == false && IsDouble )
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		public ArtifactInfo( ArtifactData artifactData )
		{
			Id = artifactData.Id;
			Name = artifactData.Name;
			UnlockDungeonId = artifactData.DungeonId;

			ArtifactLvAttri attri1 = new ArtifactLvAttri( artifactData.AttriLv1 );
			int needValue1 = artifactData.AttriLv1NeedValue;
			ArtifactAttriData.Add( 1, attri1 );
			ArtifactAttriNeedData.Add( 1, needValue1 );
			ActivateAttriList.Add( 1, false );
			DoubledAttriList.Add( 1, false );

			ArtifactLvAttri attri2 = new ArtifactLvAttri( artifactData.AttriLv2 );
			int needValue2 = artifactData.AttriLv2NeedValue;
			ArtifactAttriData.Add( 2, attri2 );
			ArtifactAttriNeedData.Add( 2, needValue2 );
			ActivateAttriList.Add( 2, false );
			DoubledAttriList.Add( 2, false );

			ArtifactLvAttri attri3 = new ArtifactLvAttri( artifactData.AttriLv3 );
			int needValue3 = artifactData.AttriLv3NeedValue;
			ArtifactAttriData.Add( 3, attri3 );
			ArtifactAttriNeedData.Add( 3, needValue3 );
			ActivateAttriList.Add( 3, false );
			DoubledAttriList.Add( 3, false );

			ArtifactLvAttri attri4 = new ArtifactLvAttri( artifactData.AttriLv4 );
			int needValue4 = artifactData.AttriLv4NeedValue;
			ArtifactAttriData.Add( 4, attri4 );
			ArtifactAttriNeedData.Add( 4, needValue4 );
			ActivateAttriList.Add( 4, false );
			DoubledAttriList.Add( 4, false );
		}

		public ArtifactInfo( ArtifactSaveData artifactSaveData )
		{
			// Requires ArtifactManager.InitLocalData to have run, because an Id missing from
			// ArtifactDic throws KeyNotFoundException. The ArtifactLvAttri objects and requirement
			// values added below are taken from that template rather than parsed again.
			ArtifactInfo artifactInfo = Singleton<ArtifactManager>.Instance.ArtifactDic[artifactSaveData.Id];
			Id = artifactInfo.Id;
			Name = artifactInfo.Name;
			UnlockDungeonId = artifactInfo.UnlockDungeonId;
			ActivateAttriList.Add( 1, artifactSaveData.IsActivateAttri1 );
			ActivateAttriList.Add( 2, artifactSaveData.IsActivateAttri2 );
			ActivateAttriList.Add( 3, artifactSaveData.IsActivateAttri3 );
			ActivateAttriList.Add( 4, artifactSaveData.IsActivateAttri4 );
			DoubledAttriList.Add( 1, artifactSaveData.IsDoubleAttri1 );
			DoubledAttriList.Add( 2, artifactSaveData.IsDoubleAttri2 );
			DoubledAttriList.Add( 3, artifactSaveData.IsDoubleAttri3 );
			DoubledAttriList.Add( 4, artifactSaveData.IsDoubleAttri4 );
			ArtifactAttriData.Add( 1, artifactInfo.ArtifactAttriData[1] );
			ArtifactAttriData.Add( 2, artifactInfo.ArtifactAttriData[2] );
			ArtifactAttriData.Add( 3, artifactInfo.ArtifactAttriData[3] );
			ArtifactAttriData.Add( 4, artifactInfo.ArtifactAttriData[4] );
			ArtifactAttriNeedData.Add( 1, artifactInfo.ArtifactAttriNeedData[1] );
			ArtifactAttriNeedData.Add( 2, artifactInfo.ArtifactAttriNeedData[2] );
			ArtifactAttriNeedData.Add( 3, artifactInfo.ArtifactAttriNeedData[3] );
			ArtifactAttriNeedData.Add( 4, artifactInfo.ArtifactAttriNeedData[4] );
		}

		public ArtifactSaveData GetSaveData()
		{
			return new ArtifactSaveData() {
				Id = Id,
				IsActivateAttri1 = ActivateAttriList[1],
				IsActivateAttri2 = ActivateAttriList[2],
				IsActivateAttri3 = ActivateAttriList[3],
				IsActivateAttri4 = ActivateAttriList[4],
				IsDoubleAttri1 = DoubledAttriList[1],
				IsDoubleAttri2 = DoubledAttriList[2],
				IsDoubleAttri3 = DoubledAttriList[3],
				IsDoubleAttri4 = DoubledAttriList[4],
			};
		}

		/// <summary>
		/// Shallow copy: the bonus and requirement dictionaries are shared with the original, while
		/// the activated and doubled flags are the copy's own.
		/// </summary>
		public ArtifactInfo GetCopy()
		{
			ArtifactInfo copy = (ArtifactInfo)MemberwiseClone();
			// Giving the copy fresh flag dictionaries keeps activations on the copy from changing
			// the template held in ArtifactManager.ArtifactDic.
			copy.ActivateAttriList = new Dictionary<int, bool>( ActivateAttriList );
			copy.DoubledAttriList = new Dictionary<int, bool>( DoubledAttriList );
			return copy;
		}

		public bool IsDouble
		{
			get
			{
				// Without an earlier SetOwner call, the owner becomes whichever hero is current on
				// first use and stays fixed after that.
				if ( Owner == null )
				{
					Owner = User.Me.CurHero;
				}
				// Doubling needs an entry greater than 5 in the owner's DungeonPassList for the
				// unlock dungeon, so 6 qualifies and 5 does not. A dungeon missing from that list
				// makes this throw.
				return Owner.DungeonPassList[UnlockDungeonId] > 5;
			}
		}

		public HeroInfo Owner { get; private set; }

		public void SetOwner( HeroInfo owner )
		{
			Owner = owner;
		}

		public void ActivateAttribute()
		{
			// Activates, in one call, every level whose requirement is met, not just the next one,
			// and also doubles those levels when IsDouble holds. Flags that are already set stay
			// set.
			foreach ( KeyValuePair<int, int> attriKeyPair in ArtifactAttriNeedData )
			{
				if ( Singleton<EquipRefineManager>.Instance.GetReachedRefineNum( attriKeyPair.Value ) >= attriKeyPair.Key * 2 )
				{
					ActivateAttriList[attriKeyPair.Key] = true;
					if ( IsDouble )
					{
						DoubledAttriList[attriKeyPair.Key] = true;
					}
				}
			}
			// The power and activation events are cast first; then the current hero's artifact
			// data is saved and a user-behaviour event naming this Id is reported.
			Singleton<MessageManager>.Instance.CastEvent( "TotalPower", "Attri" );
			Singleton<MessageManager>.Instance.CastEvent( "Data", "ArtifactActivate" );
			User.Me.CurHero.SaveArtifactData();
            MonoSingleton<ServerManager>.Instance.UserBehavior( "激活圣器", "激活圣器" + Id + "号属性" ); //TA 用户行为埋点
		}

		public SLAttribute GetFinalAttribute()
		{
			var finalAtt = new SLAttribute();
			foreach ( KeyValuePair<int, ArtifactLvAttri> attriKeyValuePair in ArtifactAttriData )
			{
				// The doubled flag takes precedence, so a level that is both doubled and activated
				// counts twice, not three times. For a level bonus of 10 in one attribute, doubled
				// gives 20, activated alone gives 10, and neither gives 0.
				if ( DoubledAttriList[attriKeyValuePair.Key] == true )
				{
					finalAtt = finalAtt + ( attriKeyValuePair.Value.GetSLAttri() * 2 );
				}
				else if ( ActivateAttriList[attriKeyValuePair.Key] == true )
				{
					finalAtt = finalAtt + attriKeyValuePair.Value.GetSLAttri();
				}
			}
			return finalAtt;
		}
	}
}
