using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// One row of the adventure question table (LocalData.AdvQuestionDataList). RightAnswer is
    /// "A", "B" or "C".
    /// </summary>
    [Serializable]
    public class AdvQuestionData
    {
        public int ID;
        public string Question;
        public string Answer_A;
        public string Answer_B;
        public string Answer_C;
        public string RightAnswer;
    }
}
