/*
 * Holds one result row: a title with a load, its arm and a moment. The values are fixed at
 * construction and read back through getters, and the moment is stored as passed, not computed
 * from load and arm.
 */
namespace RetainMaster {
    class OtmRmResult {
        //  Data

        private string title;
        private double load;
        private double arm;
        private double moment;

        public OtmRmResult(string title, double load, double arm, double moment) {
            this.title = title;
            this.load = load;
            this.arm = arm;
            this.moment = moment;
        }

        public string GetTitle() {
            return this.title;
        }

        public double GetLoad() {
            return this.load;
        }

        public double GetArm() {
            return this.arm;
        }

        public double GetMoment() {
            return this.moment;
        }
    }
}
