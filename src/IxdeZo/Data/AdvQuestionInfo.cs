using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// One question of the adventure board's question grid. RightAnswer is "A", "B" or "C", the
    /// value QuestionPopupUI passes for the chosen button. Kept in the cached events of the
    /// adventure save, so it has a parameterless constructor and settable properties.
    /// </summary>
    [Serializable]
    public class AdvQuestionInfo
    {
        public int ID { get; set; }
        public string Question { get; set; }
        public string Answer_A { get; set; }
        public string Answer_B { get; set; }
        public string Answer_C { get; set; }
        public string RightAnswer { get; set; }

        public AdvQuestionInfo()
        {
        }

        public AdvQuestionInfo(AdvQuestionData data)
        {
            ID = data.ID;
            Question = data.Question;
            Answer_A = data.Answer_A;
            Answer_B = data.Answer_B;
            Answer_C = data.Answer_C;
            RightAnswer = data.RightAnswer;
        }
    }
}
