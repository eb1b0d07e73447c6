/*
 * Two plain data holders: SchVStove bundles a heat's ID, plan line, steel, cast sequence and craft
 * code, and VworkTime holds per-process integer times, all zero after construction.
 */
namespace Core.Mes.Client.Plan
{
    public class SchVStove
    {
        public string v_Heat_ID;
        public string Plan_Line;
        public string Steel;
        public string CastSeq;
        public string CraftCode;
        public SchVStove(string vID, string line, string steel, string seq, string Craft)
        {
            this.v_Heat_ID = vID;
            this.Plan_Line = line;
            this.Steel = steel;
            this.CastSeq = seq;
            this.CraftCode = Craft;
        }
    }
    public class VworkTime{
        public int hmp;
        public int bof;
        public int vdm;
        public int ar;
        public int lf;
        public int rh;
        public int ccm;
        public VworkTime(){
        }
    }
}
