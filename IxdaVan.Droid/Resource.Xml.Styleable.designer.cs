#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("IxdaVan.Droid.Resource", IsApplication=true)]

namespace IxdaVan.Droid
{
	
	
	public partial class Resource
	{
		public partial class Xml
		{
			
			// aapt resource value: 0x7f110000
			public const int image_share_filepaths = 2131820544;
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml()
			{
			}
		}
		
		public partial class Styleable
		{
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
