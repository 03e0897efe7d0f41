/*
 * Holds one invade battle result, covering defence or attack, win or loss, and three scores, all
 * set together through Init after construction.
 */
namespace IxdeZo.Data
{
    public class InvadeResultInfo
    {
        public InvadeResultInfo()
        {
            
        }

        public void Init(bool isdefend, bool issuccess, int ms,int ds, int es)
        {
            IsDefend = isdefend;
            IsSuccess = issuccess;
            MyScore = ms;
            // DeltaScore is stored exactly as passed, without being derived from the other two
            // scores.
            DeltaScore = ds;
            EnemyScore = es;
        }

        public bool IsDefend;
        public bool IsSuccess;
        public int MyScore;
        public int DeltaScore;
        public int EnemyScore;
    }
}
