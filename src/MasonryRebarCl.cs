/*
 * Pairs an integer id with a location string; GetName returns that location, not a separate name.
 */
namespace RetainMaster {
	public class MasonryRebarCl {
		
		// Member variables
		private int id;
		private string location;
		
		public MasonryRebarCl(int id, string location) {
			this.id = id;
			this.location = location;
		}
		
		public int GetId() {
			return id;
		}
		
		public string GetName() {
			return location;
		}
	}
}
