namespace EVRALIX.EE {
    public class MassLoadingArgument {
        public EVRALIX.EFDC.Model Model;

        public EVRALIX.EFDC.Parameters ParId;

        public int ClassId;

        public double Time1;

        public double Time2;

        public int Error;

        public string FileName;
        /// <summary>
        /// Sets nothing, so Model, ParId and FileName start null and every numeric field starts at
        /// zero.
        /// </summary>
        public MassLoadingArgument() {
        }
    }
}
