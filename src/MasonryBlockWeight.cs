/*
 * Pairs an integer id with a block weight kept as a string, fixed at construction and read through
 * getters.
 */
namespace RetainMaster {
	public class MasonryBlockWeight {
		
		// Member variables
		private int id;
		private string weight;
		
		public MasonryBlockWeight(int id, string weight) {
			this.id = id;
			this.weight = weight;
		}
		
		public int GetId() {
			return id;
		}
		
		public string GetWeight() {
			return weight;
		}
	}
}
