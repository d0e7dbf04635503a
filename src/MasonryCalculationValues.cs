/*
 * Stores the results of one masonry stress check: the actual forces and depth d, the fv, fa, fb
 * and fs actual and allowable stresses, their ratios, the horizontal steel and one rebar spacing.
 * SetActualValues, SetMasonryCalculationValues and SetHorizontalSteel each fill their own fields
 * and can run in any order. Until they run, the numeric getters return 0 and GetRebarSpacingList
 * returns null. Values are read back by integer codes from Constants through the two lookup
 * methods.
 */
using System.Collections.Generic;

namespace RetainMaster {
	public class MasonryCalculationValues {
		
		/// <summary>
		/// Ratios CalculateNow compares when rebar spacings tie: the codes of the three stored stress
		/// ratios (csr, fs csr, fv csr) in GetMasonryCalculationCalculatedProperty.
		/// </summary>
		public enum CalculatedProperty { RmpHeel = Constants.csrType, RmpToe = Constants.fsCsrType, RmpKey = Constants.fvCsrType }
		
		// Member variables
		private double axial;
		private double shear;
		private double moment;
		private double d;
		
		private double fvActual;
		private double fvAllowable;
		private double fvCsr;
		private double faActual;
		private double faAllowable;
		private double faCsr;
		private double fbActual;
		private double fbAllowable;
		private double fbCsr;
		private double fsActual;
		private double fsAllowable;
		private double fsCsr;
		private double csr;
		
		private List<RebarSpacing> rebarSpacingList;
		private double horizontalSteel;
		
		public MasonryCalculationValues() {
		}
		
		public void SetActualValues(double axial, double shear, double moment, double d) {
			this.axial = axial;
			this.shear = shear;
			this.moment = moment;
			this.d = d;
		}
		
		public void SetMasonryCalculationValues(double fvActual, double fvAllowable, double faActual,
			double faAllowable, double fbActual, double fbAllowable, double fsActual, double fsAllowable,
			string rebarSize, double nominalDiameter, double actualDiameter, double rebarArea,
			double rebarSpacing, double areaSteel) {
			
			RebarSpacing rebarSpacingEntry = null;
			
			this.fvActual = fvActual;
			this.fvAllowable = fvAllowable;
			this.faActual = faActual;
			this.faAllowable = faAllowable;
			this.fbActual = fbActual;
			this.fbAllowable = fbAllowable;
			this.fsActual = fsActual;
			this.fsAllowable = fsAllowable;
			
			// Each ratio is actual over allowable, so 1.0 means exactly at the allowable. A zero
			// allowable yields infinity or NaN under double division rather than throwing.
			fvCsr = this.fvActual / this.fvAllowable;
			faCsr = this.faActual / this.faAllowable;
			fbCsr = this.fbActual / this.fbAllowable;
			fsCsr = this.fsActual / this.fsAllowable;
			
			// The combined ratio adds the axial and bending ratios; e.g. fa 50 of 100 (0.5) plus
			// fb 300 of 400 (0.75) gives 1.25.
			csr = faCsr + fbCsr;
			
			// Currently only one entry into list is allowed.
			if (rebarSpacingList != null) {
				rebarSpacingList.Clear();
				rebarSpacingList.TrimExcess();
				rebarSpacingList = null;
			}
			rebarSpacingList = new List<RebarSpacing>();

			rebarSpacingEntry = new RebarSpacing();
			rebarSpacingEntry.SetRebarSpacing(rebarSize, nominalDiameter, actualDiameter, rebarArea, rebarSpacing, areaSteel);
			rebarSpacingList.Add(rebarSpacingEntry);
		}
		
		public void SetHorizontalSteel(double horizontalSteel) {
			this.horizontalSteel = horizontalSteel;
		}
		
		public List<RebarSpacing> GetRebarSpacingList() {
			return rebarSpacingList;
		}
		
		public double GetMasonryCalculationProperty(int masonryCalculationProperty) {
			switch (masonryCalculationProperty) {
				case Constants.axialType:
					return axial;
				case Constants.shearType:
					return shear;
				case Constants.momentType:
					return moment;
				case Constants.dType:
					return d;
			}
			return -1;
		}
		
		public double GetMasonryCalculationCalculatedProperty(int calculatedProperty) {
			switch (calculatedProperty) {
				case Constants.faActualType:
					return faActual;
				case Constants.faAllowableType:
					return faAllowable;
				case Constants.fbActualType:
					return fbActual;
				case Constants.fbAllowableType:
					return fbAllowable;
				case Constants.csrType:
					return csr;
				case Constants.fsActualType:
					return fsActual;
				case Constants.fsAllowableType:
					return fsAllowable;
				case Constants.fsCsrType:
					return fsCsr;
				case Constants.fvActualType:
					return fvActual;
				case Constants.fvAllowableType:
					return fvAllowable;
				case Constants.fvCsrType:
					return fvCsr;
				case Constants.horizontalSteelType:
					return horizontalSteel;
			}
			// Unlike GetMasonryCalculationProperty, which returns -1, an unrecognized code returns
			// 0 here, the same as an unset value.
			return 0;
		}
	}
}
