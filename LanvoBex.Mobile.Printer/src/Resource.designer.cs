namespace LanvoBex.Mobile.Printer {
	public partial class Resource {
		
		public partial class Style {
			
			private Style() {
			}
		}
	}
}
