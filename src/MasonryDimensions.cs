/*
 * Holds one masonry wall size by id: nominal thickness in English and SI units, actual thickness,
 * and rebar centerline limits. The center rebar position is derived once in the constructor as
 * half the thickness. GetRebarCl chooses between that center position and the minimum by a
 * location code.
 */
namespace RetainMaster {
	public class MasonryDimensions {
		
		// Member variables
		private int id;
		private int nominalThickness;
		private int nominalThicknessSi;
		private double thickness;
		private double minimumRebarCl;
		private double maximumRebarCl;
		private double centerRebarCl;

		private double faceShellThickness;
		private double webThickness;
		
		public MasonryDimensions(int id, int nominalThickness, int nominalThicknessSi,
			double thickness, double minimumRebarCl, double maximumRebarCl,
			double faceShellThickness, double webThickness) {
		
			this.id = id;
			this.nominalThickness = nominalThickness;
			this.nominalThicknessSi = nominalThicknessSi;
			this.thickness = thickness;
			this.minimumRebarCl = minimumRebarCl;
			this.maximumRebarCl = maximumRebarCl;
			this.faceShellThickness = faceShellThickness;
			this.webThickness = webThickness;
			
			// Derived only here, so it stays at half the constructor's thickness; e.g. a thickness
			// of 7.625 gives 3.8125.
			centerRebarCl = this.thickness / 2;
		}
		
		public int GetId() {
			return id;
		}
		
		public int GetNominalThickness(int units) {
			// Any units code other than Constants.englishUnits gets the SI value.
			if (units == Constants.englishUnits) {
				return nominalThickness;
			}
			return nominalThicknessSi;
		}
		
		public double GetThickness() {
			return thickness;
		}
		
		public double GetMinimumRebarCl() {
			return minimumRebarCl;
		}
		
		public double GetMaximumRebarCl() {
			return maximumRebarCl;
		}
		
		public double GetRebarCl(int location) {
			switch (location) {
				case Constants.masonryRebarClIdCenter:
					return centerRebarCl;
				case Constants.masonryRebarClIdEdge:
					return minimumRebarCl;
			}
			// An unrecognized location code returns -1 rather than a distance.
			return -1;
		}
	}
}
