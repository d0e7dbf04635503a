/*
 * Holds the section values of one masonry wall for a pair of masonry id and spacing id: equivalent
 * thickness, r, and a weight for each of three block weight classes. Every value is fixed by the
 * constructor. GetMasonryBlockWeight maps a block weight code to the light, medium or normal
 * field.
 */
namespace RetainMaster {
	public class MasonryProperties {
		
		// Member variables
		private int id;
		private int masonryId;
		private int spacingId;
		private double equivalentThickness;
		private double iGross;
		private double r;
		private double lightWeightBlock;
		private double mediumWeightBlock;
		private double normalWeightBlock;
		
		public MasonryProperties(int id, int masonryId, int spacingId,
			double equivalentThickness, double iGross, double r,
			double lightWeightBlock, double mediumWeightBlock, double normalWeightBlock) {
		
			this.id = id;
			this.masonryId = masonryId;
			this.spacingId = spacingId;
			this.equivalentThickness = equivalentThickness;
			this.iGross = iGross;
			this.r = r;
			this.lightWeightBlock = lightWeightBlock;
			this.mediumWeightBlock = mediumWeightBlock;
			this.normalWeightBlock = normalWeightBlock;
		}
		
		public int GetId() {
			return id;
		}
		
		public int GetMasonryId() {
			return masonryId;
		}
		
		/// <summary>
		/// Returns the spacingId given to the constructor, under a different name than the field.
		/// </summary>
		public int GetMasonrySpacingId() {
			return spacingId;
		}
		
		public double GetMasonryBlockWeight(int blockWeightId) {
			switch (blockWeightId) {
				case Constants.masonryBlockWeightIdLight:
					return lightWeightBlock;
				case Constants.masonryBlockWeightIdMedium:
					return mediumWeightBlock;
				case Constants.masonryBlockWeightIdNormal:
					return normalWeightBlock;
			}
			// Any block weight code other than light, medium or normal returns -1.
			return -1;
		}
		
		public double GetEquivalentThickness() {
			return equivalentThickness;
		}
		
		public double GetR() {
			return r;
		}
	}
}
