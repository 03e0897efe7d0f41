/*
 * Builds random display names from config fragments, and checks or masks player names against a
 * forbidden-word list. InitLocalData sorts the RandomNameDataList rows into five pools keyed by
 * config ID and loads the forbidden words from a comma-separated text asset; generation and both
 * checks rely on it having run. GenerateARandomName picks one of six modes and uses
 * lastGenerateMode to avoid repeating the previous one. Each mode joins two fragments, each drawn
 * by picking a random key from 1 to the pool's Count, so every pool's keys must run exactly from 1
 * to its Count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XLua;

namespace IxdeZo.Data
{
    [LuaCallCSharp(GenFlag.No), Hotfix(HotfixFlag.Stateless)]
    public class RandomNameManager : Singleton<RandomNameManager>
    {
        /// <summary>
        /// Fragments are keyed by the row's ID, and the generators only ever look up keys 1..Count.
        /// With keys 1, 2 and 5, Count is 3: key 5 is never drawn, and drawing 3 throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<int, string> WesternPart;

        public Dictionary<int, string> EasternMalePart;

        public Dictionary<int, string> EasternFemalePart;

        public Dictionary<int, string> EngNPart;   

        public Dictionary<int, string> EngAPart;

        //记录上次使用的随机名字模式
        private int lastGenerateMode;

        /// <summary>
        /// Empty until InitLocalData replaces it with the parsed list; until then both
        /// forbidden-word methods find nothing.
        /// </summary>
        public List<string> ForbiddenString;

        public RandomNameManager()
        {
            WesternPart = new Dictionary<int, string>();
            EasternMalePart = new Dictionary<int, string>();
            EasternFemalePart = new Dictionary<int, string>();
            EngNPart = new Dictionary<int, string>();
            EngAPart = new Dictionary<int, string>();
            ForbiddenString = new List<string>();
        }
        [SingletonData("Init")]
        public override void InitLocalData()
        {
            InitializeAllRandomNameInfo();
            InitializeAllForbiddenStrings();
        }

        private void InitializeAllRandomNameInfo()
        {
            string name;
            foreach (var item in MonoSingleton<LocalData>.Instance.RandomNameDataList)
            {
                //英文名都不分姓氏名字转换成一个名字
                name = item.Name;
                // Dictionary.Add throws ArgumentException for a repeated ID within one pool, so
                // rows sharing a Type need distinct IDs, and a second run would throw on its first
                // row. Rows with a Type outside the five cases are ignored.
                switch (item.Type)
                {
                    case (int)NameType.WesternName:
                        WesternPart.Add(item.ID, name);
                        break;
                    case (int)NameType.EasternMaleName:
                        EasternMalePart.Add(item.ID, name);
                        break;
                    case (int)NameType.EasternFemaleName:
                        EasternFemalePart.Add(item.ID, name);
                        break;
                    case (int)NameType.EngAName:
                        EngAPart.Add(item.ID, name);
                        break;
                    case (int)NameType.EngNName:
                        EngNPart.Add(item.ID, name);
                        break;
                    default:
                        break;
                }
            }
        }

        private void InitializeAllForbiddenStrings()
        {
            // LoadAsset returns null when the bundle has no TextAsset with this name, and reading
            // text then throws, so the bundle must be loaded first.
            var textAsset = Singleton<AB.AssetBundleManager>.Instance.AssetBundleData.LoadAsset<UnityEngine.TextAsset>("ForbiddenNamesInfo");
            // Splits on commas and trims spaces or newlines around each entry.
            // Empty entries are dropped, since every name contains the empty string.
            var stringArray = textAsset.text.Split(',');
            ForbiddenString = stringArray.Select(w => w.Trim()).Where(w => w.Length > 0).ToList();
        }
        /// <summary>
        /// 生成一个随机名字
        /// </summary>
        /// <returns></returns>
        public string GenerateARandomName()
        {
            // Range with int arguments excludes the upper bound, so the roll is 0 to 5. A roll
            // equal to the last mode is moved: 0 becomes 3 and any other mode drops by one, so
            // last 4 with roll 4 gives 3. lastGenerateMode starts at 0, so a first roll of 0 also
            // becomes 3.
            int generateMode = UnityEngine.Random.Range(0, 6);
            if (generateMode == lastGenerateMode)
            {
                if (generateMode == 0)
                {
                    generateMode = 3;
                }
                else
                {
                    generateMode = lastGenerateMode - 1;
                }
            }
            // Stores the mode actually used, not the raw roll, so the next call compares against
            // it.
            lastGenerateMode = generateMode;
            switch (generateMode)
            {
                case 0:
                    return GenerateInMode0();
                case 1:
                    return GenerateInMode1();            
                case 2:
                    return GenerateInMode2();
                case 3:
                    return GenerateInMode3();
                case 4:
                    return GenerateInMode4();
                case 5:
                    return GenerateInMode5();
                default:
                    return "一个错误";
            }
        }
        //西式姓名(外国姓名)西洋的姓在前，名在后。西洋好像姓的数目不大，而名的数目都比较多。  西式姓名属于一种线性索引姓名系统，
        public string GenerateInMode0()
        {
            string firstName = string.Empty;
            string lastName = string.Empty;
            // The two picks are independent and may land on the same fragment. An empty pool makes
            // Range(1, 1) return 1, and the lookup then throws.
            int indexOfFirstName = UnityEngine.Random.Range(1, WesternPart.Count + 1);
            int indexOfLastName = UnityEngine.Random.Range(1, WesternPart.Count + 1);
            firstName = WesternPart[indexOfFirstName];
            lastName = WesternPart[indexOfLastName];
            return firstName + "·" + lastName;
        }

        //东式（中式）姓名宗族在前，名字在后，姓氏就两百个，而且主要是单音节姓
        public string GenerateInMode1()
        {
            //随机出是哪一种组合
            int zongzu = UnityEngine.Random.Range(0, 2);
            int indexOfFirstName;
            int indexOfLastName;
            string firstName = string.Empty;
            string lastName = string.Empty;
            if (zongzu == 0)
            {
                indexOfFirstName = UnityEngine.Random.Range(1, WesternPart.Count + 1);
                indexOfLastName = UnityEngine.Random.Range(1, EasternMalePart.Count + 1);
                firstName = WesternPart[indexOfFirstName];
                lastName = EasternMalePart[indexOfLastName];
            }
            else if (zongzu == 1)
            {
                indexOfFirstName = UnityEngine.Random.Range(1, WesternPart.Count + 1);
                indexOfLastName = UnityEngine.Random.Range(1, EasternMalePart.Count + 1);
                firstName = WesternPart[indexOfFirstName];
                lastName = EasternMalePart[indexOfLastName];
            }
            //随机方式
            int zuhe = UnityEngine.Random.Range(0, 4);
            // Both parts are a Western fragment and an Eastern male fragment. A roll of 0 joins
            // them directly, 1 swaps their order, and 2 or 3 puts a middle dot between them, so
            // the dotted form comes out half the time and each plain order a quarter of the time.
            if(zuhe == 0)
            {
                return firstName + lastName;
            }
            else if(zuhe == 1)
            {
                return lastName + firstName;
            }
            else if(zuhe == 2 || zuhe == 3)
            {
                return firstName + "·" + lastName;
            }
            return "一个错误";
        }
        //中国男性名字由两个字组成
        public string GenerateInMode2()
        {
            // Both parts come from the same pool, may repeat, and are joined with no separator.
            int indexOfFirstName = UnityEngine.Random.Range(1, EasternMalePart.Count + 1);
            int indexOfLastName = UnityEngine.Random.Range(1, EasternMalePart.Count + 1);
            string firstName = EasternMalePart[indexOfFirstName];
            string lastName = EasternMalePart[indexOfLastName];
            return firstName + lastName;
        }
        //中国女性名字有两个字组成
        public string GenerateInMode3()
        {
            // Same as mode 2, but drawing from the female pool.
            int indexOfFirstName = UnityEngine.Random.Range(1, EasternFemalePart.Count + 1);
            int indexOfLastName = UnityEngine.Random.Range(1, EasternFemalePart.Count + 1);
            string firstName = EasternFemalePart[indexOfFirstName];
            string lastName = EasternFemalePart[indexOfLastName];
            return firstName + lastName;
        }

        //英文名A部分与其他部分组合，采用7种不同模式,一个名字由2个部分组成
        public string GenerateInMode4()
        {
            // Cases 0 to 6 each pair an EngA fragment with another pool. In the even cases 0, 2
            // and 4 the other pool's fragment comes first. In the odd cases 1, 3 and 5 the
            // variables are swapped, so EngA comes first; case 1, for example, yields EngA
            // followed by an Eastern female fragment. Case 6 gives EngA followed by EngN.
            int modeType = UnityEngine.Random.Range(0, 7);
            string firstName = string.Empty;
            string lastName = string.Empty;
            int firstNamePreIndex;
            int lastNamePreIndex;
            switch (modeType)
            {
                case 0:
                    firstNamePreIndex = UnityEngine.Random.Range(1, EasternFemalePart.Count + 1);
                    lastNamePreIndex = UnityEngine.Random.Range(1, EngAPart.Count + 1);
                    firstName = EasternFemalePart[firstNamePreIndex];
                    lastName = EngAPart[lastNamePreIndex];
                    break;
                case 1:
                    lastNamePreIndex = UnityEngine.Random.Range(1, EasternFemalePart.Count + 1);
                    firstNamePreIndex = UnityEngine.Random.Range(1, EngAPart.Count + 1);
                    lastName = EasternFemalePart[lastNamePreIndex];
                    firstName = EngAPart[firstNamePreIndex];
                    break;
                case 2:
                    firstNamePreIndex = UnityEngine.Random.Range(1, EasternMalePart.Count + 1);
                    lastNamePreIndex = UnityEngine.Random.Range(1, EngAPart.Count + 1);
                    firstName = EasternMalePart[firstNamePreIndex];
                    lastName = EngAPart[lastNamePreIndex];
                    break;
                case 3:
                    lastNamePreIndex = UnityEngine.Random.Range(1, EasternMalePart.Count + 1);
                    firstNamePreIndex = UnityEngine.Random.Range(1, EngAPart.Count + 1);
                    lastName = EasternMalePart[lastNamePreIndex];
                    firstName = EngAPart[firstNamePreIndex];
                    break;
                case 4:
                    firstNamePreIndex = UnityEngine.Random.Range(1, WesternPart.Count + 1);
                    lastNamePreIndex = UnityEngine.Random.Range(1, EngAPart.Count + 1);
                    firstName = WesternPart[firstNamePreIndex];
                    lastName = EngAPart[lastNamePreIndex];
                    break;
                case 5:
                    lastNamePreIndex = UnityEngine.Random.Range(1, WesternPart.Count + 1);
                    firstNamePreIndex = UnityEngine.Random.Range(1, EngAPart.Count + 1);
                    lastName = WesternPart[lastNamePreIndex];
                    firstName = EngAPart[firstNamePreIndex];
                    break;
                case 6:
                    lastNamePreIndex = UnityEngine.Random.Range(1, EngNPart.Count + 1);
                    firstNamePreIndex = UnityEngine.Random.Range(1, EngAPart.Count + 1);
                    lastName = EngNPart[lastNamePreIndex];
                    firstName = EngAPart[firstNamePreIndex];
                    break;
            }
            return firstName + lastName;
        }

        //英文名N部分与其他部分组合，采用7种不同模式,一个名字由2个部分组成
        public string GenerateInMode5()
        {
            // Mirrors mode 4 with EngN as the fixed part: even cases put the other fragment first,
            // odd cases put EngN first, and case 6 gives EngN followed by EngA.
            int modeType = UnityEngine.Random.Range(0, 7);
            string firstName = string.Empty;
            string lastName = string.Empty;
            int firstNamePreIndex;
            int lastNamePreIndex;
            switch (modeType)
            {
                case 0:
                    firstNamePreIndex = UnityEngine.Random.Range(1, EasternFemalePart.Count + 1);
                    lastNamePreIndex = UnityEngine.Random.Range(1, EngNPart.Count + 1);
                    firstName = EasternFemalePart[firstNamePreIndex];
                    lastName = EngNPart[lastNamePreIndex];
                    break;
                case 1:
                    lastNamePreIndex = UnityEngine.Random.Range(1, EasternFemalePart.Count + 1);
                    firstNamePreIndex = UnityEngine.Random.Range(1, EngNPart.Count + 1);
                    lastName = EasternFemalePart[lastNamePreIndex];
                    firstName = EngNPart[firstNamePreIndex];
                    break;
                case 2:
                    firstNamePreIndex = UnityEngine.Random.Range(1, EasternMalePart.Count + 1);
                    lastNamePreIndex = UnityEngine.Random.Range(1, EngNPart.Count + 1);
                    firstName = EasternMalePart[firstNamePreIndex];
                    lastName = EngNPart[lastNamePreIndex];
                    break;
                case 3:
                    lastNamePreIndex = UnityEngine.Random.Range(1, EasternMalePart.Count + 1);
                    firstNamePreIndex = UnityEngine.Random.Range(1, EngNPart.Count + 1);
                    lastName = EasternMalePart[lastNamePreIndex];
                    firstName = EngNPart[firstNamePreIndex];
                    break;
                case 4:
                    firstNamePreIndex = UnityEngine.Random.Range(1, WesternPart.Count + 1);
                    lastNamePreIndex = UnityEngine.Random.Range(1, EngNPart.Count + 1);
                    firstName = WesternPart[firstNamePreIndex];
                    lastName = EngNPart[lastNamePreIndex];
                    break;
                case 5:
                    lastNamePreIndex = UnityEngine.Random.Range(1, WesternPart.Count + 1);
                    firstNamePreIndex = UnityEngine.Random.Range(1, EngNPart.Count + 1);
                    lastName = WesternPart[lastNamePreIndex];
                    firstName = EngNPart[firstNamePreIndex];
                    break;
                case 6:
                    lastNamePreIndex = UnityEngine.Random.Range(1, EngAPart.Count + 1);
                    firstNamePreIndex = UnityEngine.Random.Range(1, EngNPart.Count + 1);
                    lastName = EngAPart[lastNamePreIndex];
                    firstName = EngNPart[firstNamePreIndex];
                    break;
            }
            return firstName + lastName;
        }

        /// <summary>
        /// Scans the whole list without stopping at the first hit. Contains is ordinal and
        /// case-sensitive, so "Abc" does not match an entry "abc". A null name throws, and an empty
        /// name returns false because empty entries were dropped at load.
        /// </summary>
        public bool IsNameContainForbiddenWord(string s)
        {
            bool isTrue = false;
            for (int i = 0; i < ForbiddenString.Count; i++)
            {
                if (s.Contains(ForbiddenString[i]))
                {
                    isTrue = true;
                }
            }
            return isTrue;
        }

        /// <summary>
        /// Flags only the ASCII space and the seven symbols ! % &amp; # @ ( ); other whitespace,
        /// such as a tab, passes. The else-if chain stops at the first match, which does not change
        /// the result.
        /// </summary>
        public bool IsNameContainBlankOrSomeOhterSymbol(string s)
        {
            bool isTrue = false;
            if (s.Contains(" "))
            {
                isTrue = true;
            }
            else if (s.Contains("!"))
            {
                isTrue = true;
            }
            else if (s.Contains("%"))
            {
                isTrue = true;
            }
            else if (s.Contains("&"))
            {
                isTrue = true;
            }
            else if (s.Contains("#"))
            {
                isTrue = true;
            }
            else if (s.Contains("@"))
            {
                isTrue = true;
            }
            else if (s.Contains("("))
            {
                isTrue = true;
            }
            else if (s.Contains(")"))
            {
                isTrue = true;
            }
            return isTrue;
        }
        /// <summary>
        /// 把违禁词换成***
        /// </summary>
        /// <returns></returns>
        public string CopeWithForbiddenWord(string s)
        {
            // Replaces in list order, and each step sees the output of the earlier ones: with
            // entries "ab" then "b", "abc" becomes "***c", and the "b" entry then finds nothing.
            // Matching is ordinal, as in the check above.
            for (int i = 0; i < ForbiddenString.Count; i++)
            {
                if (s.Contains(ForbiddenString[i]))
                {
                    //判断为有非法字符，把该字符变成***
                    s = s.Replace(ForbiddenString[i], "***");
                }
            }
            return s;
        }

    }
}
