/*
 * Holds one rebar spacing under an id in two unit systems. GetSpacing returns the English value
 * only for Constants.englishUnits and returns the SI value for any other units code.
 */
namespace RetainMaster {
	public class MasonryRebarSpacing {
		
		// Member variables
		private int id;
		private double spacing;
		private double spacingSi;

		public MasonryRebarSpacing(int id, double spacing, double spacingSi) {
			this.id = id;
			this.spacing = spacing;
			this.spacingSi = spacingSi;
		}
		
		public int GetId() {
			return id;
		}
		
		public double GetSpacing(int units) {
			if (units == Constants.englishUnits) {
				return spacing;
			}
			return spacingSi;
		}
	}
}
