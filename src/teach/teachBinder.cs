/*
 * Registers UI_TeachUI so FairyGUI builds it for that URL.
 */
namespace teach
{
	public class teachBinder
	{
		public static void BindAll()
		{
			FairyGUI.UIObjectFactory.SetPackageItemExtension(UI_TeachUI.URL, typeof(UI_TeachUI));
		}
	}
}
