/*
 * Defines the six primary attributes and their per-level growth rates. FLAttribute stores each
 * value as an ObscuredFloat from the anti-cheat library. It offers per-attribute get, set and add
 * keyed by FLAttri, element-wise addition and scaling, and conversion to the secondary SLAttribute
 * for a hero type through CommonData's conversion table. GetFromGrowth derives a hero's attributes
 * as growth rate times level, plus a recommended-attribute bonus.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;

namespace IxdeZo.Data
{
	[Serializable]
	public struct FLAttriGrowth
	{
		public float StrGrowth;
		public float AgiGrowth;
		public float IntGrowth;
		public float SpiGrowth;
		public float StaGrowth;
		public float LuckGrowth;

		/// <summary>
		/// Copies the six growth rates from a hero's table row.
		/// </summary>
		public FLAttriGrowth( HeroData heroData )
		{
			StrGrowth = heroData.StrGrowth;
			AgiGrowth = heroData.AgiGrowth;
			IntGrowth = heroData.IntGrowth;
			SpiGrowth = heroData.SpiGrowth;
			StaGrowth = heroData.StaGrowth;
			LuckGrowth = heroData.LuckGrowth;
		}
	}

	[Serializable]
	public struct FLAttribute
	{
		public ObscuredFloat Strength;
		public ObscuredFloat Agility;
		public ObscuredFloat Intelligence;
		public ObscuredFloat Spirit;
		public ObscuredFloat Stamina;
		public ObscuredFloat Luck;

		/// <summary>
		/// The + and * operators start from this copy of their left operand, then modify the copy.
		/// </summary>
		public FLAttribute( FLAttribute att )
		{
			Strength = att.Strength;
			Agility = att.Agility;
			Intelligence = att.Intelligence;
			Spirit = att.Spirit;
			Stamina = att.Stamina;
			Luck = att.Luck;
		}

		public FLAttribute( ColorAttriData clData )
		{
			Strength = clData.Strength;
			Agility = clData.Agility;
			Intelligence = clData.Intelligence;
			Spirit = clData.Spirit;
			Stamina = clData.Stamina;
			Luck = clData.Luck;
		}

		public static FLAttribute Empty()
		{
			return new FLAttribute();
		}

		/// <summary>
		/// Includes only attributes whose value is not exactly zero, so an all-zero set yields an
		/// empty dictionary; negative values are kept.
		/// </summary>
		public Dictionary<FLAttri, float> GetNonEmptyAttriList()
		{
			Dictionary<FLAttri, float> dic = new Dictionary<FLAttri, float>();
			if ( Strength != 0 )
			{
				dic.Add( FLAttri.Strength, Strength );
			}
			if ( Agility != 0 )
			{
				dic.Add( FLAttri.Agility, Agility );
			}
			if ( Intelligence != 0 )
			{
				dic.Add( FLAttri.Intelligence, Intelligence );
			}
			if ( Spirit != 0 )
			{
				dic.Add( FLAttri.Spirit, Spirit );
			}
			if ( Stamina != 0 )
			{
				dic.Add( FLAttri.Stamina, Stamina );
			}
			if ( Luck != 0 )
			{
				dic.Add( FLAttri.Luck, Luck );
			}
			return dic;
		}

		public void SetAttriValue( FLAttri attri, float value )
		{
			// An FLAttri value that no case matches leaves the struct unchanged.
			switch ( attri )
			{
				case FLAttri.Strength:
					Strength = value;
					break;
				case FLAttri.Agility:
					Agility = value;
					break;
				case FLAttri.Intelligence:
					Intelligence = value;
					break;
				case FLAttri.Spirit:
					Spirit = value;
					break;
				case FLAttri.Stamina:
					Stamina = value;
					break;
				case FLAttri.Luck:
					Luck = value;
					break;
			}
		}

		public void AddAttriValue( FLAttri attri, float value )
		{
			// Reads and then writes through the two switches; an unmatched FLAttri reads 0 and the
			// write is ignored, so nothing changes.
			SetAttriValue( attri, GetAttriValue( attri ) + value );
		}

		public void Clear()
		{
			Strength = 0;
			Agility = 0;
			Intelligence = 0;
			Spirit = 0;
			Stamina = 0;
			Luck = 0;
		}

		public float CountTotal()
		{
			return Strength + Agility + Intelligence + Spirit + Stamina + Luck;
		}

		public float GetAttriValue( FLAttri attri )
		{
			// Starts at 0 so that an unmatched FLAttri returns 0.
			float result = 0;
			switch ( attri )
			{
				case FLAttri.Strength:
					result = Strength;
					break;
				case FLAttri.Agility:
					result = Agility;
					break;
				case FLAttri.Intelligence:
					result = Intelligence;
					break;
				case FLAttri.Spirit:
					result = Spirit;
					break;
				case FLAttri.Stamina:
					result = Stamina;
					break;
				case FLAttri.Luck:
					result = Luck;
					break;
			}
			return result;
		}


		public SLAttribute GetSLAttri( HeroType type )
		{
			// Converts each primary attribute through its own table entry, looked up by the
			// attribute's name, for the given hero type, and sums the six results into one
			// SLAttribute.
			var table = Singleton<CommonData>.Instance.AttriConvertTable;
			var slAtt = new SLAttribute();
			slAtt += new SLAttribute( table["Strength"], type, Strength );
			slAtt += new SLAttribute( table["Agility"], type, Agility );
			slAtt += new SLAttribute( table["Intelligence"], type, Intelligence );
			slAtt += new SLAttribute( table["Spirit"], type, Spirit );
			slAtt += new SLAttribute( table["Stamina"], type, Stamina );
			slAtt += new SLAttribute( table["Luck"], type, Luck );
			return slAtt;
		}

		public static FLAttribute operator +( FLAttribute attA, FLAttribute attB )
		{
			FLAttribute attC = new FLAttribute( attA );
			attC.Strength += attB.Strength;
			attC.Agility += attB.Agility;
			attC.Intelligence += attB.Intelligence;
			attC.Spirit += attB.Spirit;
			attC.Stamina += attB.Stamina;
			attC.Luck += attB.Luck;
			return attC;
		}

		public static FLAttribute GetFromGrowth( FLAttriGrowth growth, int level, HeroType type )
		{
			var att = new FLAttribute();
			// For example, StrGrowth 1.5 at level 10 gives 15 Strength before the recommended
			// bonus is added.
			att.Strength = growth.StrGrowth * level;
			att.Agility = growth.AgiGrowth * level;
			att.Intelligence = growth.IntGrowth * level;
			att.Spirit = growth.SpiGrowth * level;
			att.Stamina = growth.StaGrowth * level;
			att.Luck = growth.LuckGrowth * level;

			// Finds the recommended-attribute row whose HeroType string equals the enum's name,
			// then adds its GetRecomAttri(5) result on top of the growth values.
			var heroRecomData = MonoSingleton<LocalData>.Instance.HeroAttriRecomDataList.Find( t => t.HeroType == type.ToString() );
			var heroRecomInfo = new HeroRecomGrowInfo( heroRecomData );
			return att + heroRecomInfo.GetRecomAttri( 5 );
		}

		/// <summary>
		/// Scales all six attributes by the float; for example, Strength 4 multiplied by 1.5 gives
		/// 6.
		/// </summary>
		public static FLAttribute operator *( FLAttribute rhs, float lhs )
		{
			FLAttribute attC = new FLAttribute( rhs );
			attC.Strength *= lhs;
			attC.Agility *= lhs;
			attC.Intelligence *= lhs;
			attC.Spirit *= lhs;
			attC.Stamina *= lhs;
			attC.Luck *= lhs;
			return attC;
		}
	}

}
