/*
 * Pairs an integer id with a load combination string; both are fixed by the constructor and read
 * back through getters.
 */
namespace RetainMaster {
	public class LoadCombinationType {
		
		// Member variables
		private int id;
		private string loadCombination;
		
		public LoadCombinationType(int id, string loadCombination) {
			this.id = id;
			this.loadCombination = loadCombination;
		}
		
		public int GetId() {
			return id;
		}
		
		public string GetLoadCombination() {
			return loadCombination;
		}
	}
}
