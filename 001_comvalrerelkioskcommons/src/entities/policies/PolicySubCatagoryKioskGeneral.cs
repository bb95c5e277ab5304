/*
 * Holds the general kiosk launcher settings as a plain bean: restriction and display flags, icon
 * and font size codes, button-behavior codes, background image data and a navigation data
 * reference. Each field has a getter/setter pair that stores or returns the value exactly as
 * given, with no range or format check. Only BGImageStreach starts true; the other flags start
 * false, the numbers zero, and the references null. thebKBitmap is public, excluded from JSON, and
 * has no accessor.
 */
namespace com.valrerel.kiosk.commons.entities.policies
{
	[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Kiosk Mode general settings. Controls the visual appearance and behavior of the Android kiosk launcher. Used only in Kiosk Mode policies."})]
	public class PolicySubCatagoryKioskGeneral : PolicySubCatagory
	{
		// Plain flags read and written only through the paired accessors below; all default to
		// false.
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Block app installation in kiosk mode", "example", "false"})]
		internal bool blockInstall;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Block USB connections in kiosk mode", "example", "false"})]
		internal bool blockUsb;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Hide the Android status bar (top bar)", "example", "false"})]
		internal bool hideStatusBar;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Hide the Android navigation bar (bottom bar)", "example", "false"})]
		internal bool hideNavigationBar;

		// The only field given a non-default start value; JSON lacking this property leaves it
		// true.
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Stretch background image to fill screen", "example", "true"})]
		internal bool BGImageStreach;

		// The four background strings are independent; nothing here keeps the encoded image, its
		// name, the image name and the URL consistent with each other.
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Base64-encoded background image for kiosk launcher (legacy format for older agents)"})]
		private string bkBmpHash;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Filename of the background image", "example", "wallpaper.jpg"})]
		private string bkBmpHashName;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Background image filename", "example", "kiosk_bg.jpg"})]
		private string bkImgName;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "URL of the background image for kiosk launcher", "example", "https://example.com/wallpaper.jpg"})]
		private string bkImgUrl;

		// Free text; the setter does not restrict it to the listed values.
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Screen orientation setting", "example", "Auto", "allowableValues", new object[]{(byte)91, "Auto", "Portrait", "Landscape"}})]
		internal string orientation;

		// Both size codes default to 0 and are not range-checked.
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Icon display size in kiosk launcher. 0=Small, 1=Medium, 2=Large", "example", "0", "allowableValues", new object[]{(byte)91, "0", "1", "2"}})]
		internal int iconDisplaySize;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Font display size in kiosk launcher. 0=Small, 1=Medium, 2=Large", "example", "0", "allowableValues", new object[]{(byte)91, "0", "1", "2"}})]
		internal int fontDisplaySize;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Font color in hex format for app labels", "example", "#ffffff"})]
		internal string fontColor;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Show WiFi selector in hotkey-triggered service menu", "example", "true"})]
		internal bool showWifiSelector;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Show Bluetooth selector in hotkey-triggered service menu", "example", "true"})]
		internal bool showBTSelector;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Restrict domain access", "example", "false"})]
		internal bool restrictDomain;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Show offline message when device is offline", "example", "false"})]
		internal bool showOfflineMessage;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Allow kiosk to work in offline mode", "example", "false"})]
		internal bool workOffline;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Custom offline message text to display", "example", "Device is offline"})]
		internal string offlineMessage;

		// Has no schema annotation, unlike its neighbours; null until setCustomLauncherPackage is
		// called.
		private string customLauncherPackage;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Back button behavior. 0=back page by webview, 1=inject back event in webview", "example", "0"})]
		internal int backButtonSelect;

		// The listed codes skip 2, and setHomeButtonSelect stores any int, so an unlisted code
		// passes through unchanged.
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Home button behavior. 0=only display foreground, 1=display foreground and refresh, 3=display foreground and load home", "example", "0"})]
		internal int homeButtonSelect;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Enable CEC wake lock support", "example", "false"})]
		internal bool cecWakeLockSupport;

		// Null by default; readers of getNavigationData must allow for that.
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Navigation data configuration for kiosk web navigation"})]
		internal NavigationData navigationData;

		// Public and ignored by Jackson, so it is neither written to nor read from JSON and keeps
		// whatever object code assigns directly.
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;"})]
		public object thebKBitmap;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 142, 232, 159, 22, 231, 160, 236 })]
		public PolicySubCatagoryKioskGeneral() : base()
		{
			// Without this assignment the flag would default to false like the others.
			BGImageStreach = true;
		}

		public virtual string getOrientation()
		{
			return orientation;
		}

		// Accepts any string, including null or values outside Auto, Portrait and Landscape.
		public virtual void setOrientation(string orientation)
		{
			this.orientation = orientation;
		}

		public virtual bool isBlockInstall()
		{
			return blockInstall;
		}

		public virtual void setBlockInstall(bool blockInstall)
		{
			this.blockInstall = blockInstall;
		}

		public virtual bool isBlockUsb()
		{
			return blockUsb;
		}

		public virtual void setBlockUsb(bool blockUsb)
		{
			this.blockUsb = blockUsb;
		}

		public virtual bool isHideStatusBar()
		{
			return hideStatusBar;
		}

		public virtual void setHideStatusBar(bool hideStatusBar)
		{
			this.hideStatusBar = hideStatusBar;
		}

		// Reports the stretch flag, which is true for a new instance.
		public virtual bool isBGImageStreach()
		{
			return BGImageStreach;
		}

		public virtual void setBGImageStreach(bool bGImageStreach)
		{
			BGImageStreach = bGImageStreach;
		}

		// Name of the encoded background, set separately from the image text itself.
		public virtual string getBkBmpHashName()
		{
			return bkBmpHashName;
		}

		public virtual void setBkBmpHashName(string bkBmpHashName)
		{
			this.bkBmpHashName = bkBmpHashName;
		}

		// Returns the stored base64 text undecoded; decoding is left to the caller.
		public virtual string getBkBmpHash()
		{
			return bkBmpHash;
		}

		// Stores the text as given; no decoding or size check happens here.
		public virtual void setBkBmpHash(string bkBmpHash)
		{
			this.bkBmpHash = bkBmpHash;
		}

		// The caller must keep the value within 0 to 2; larger or negative ints are kept as is.
		public virtual void setIconDisplaySize(int displaySize)
		{
			iconDisplaySize = displaySize;
		}

		public virtual int getIconDisplaySize()
		{
			return iconDisplaySize;
		}

		// Same contract as setIconDisplaySize: any int is stored.
		public virtual void setFontDisplaySize(int displaySize)
		{
			fontDisplaySize = displaySize;
		}

		public virtual int getFontDisplaySize()
		{
			return fontDisplaySize;
		}

		// Kept as text; the hex form is not parsed or checked.
		public virtual void setFontColor(string fontColor)
		{
			this.fontColor = fontColor;
		}

		public virtual string getFontColor()
		{
			return fontColor;
		}

		public virtual bool isRestrictDomain()
		{
			return restrictDomain;
		}

		public virtual void setRestrictDomain(bool restrictDomain)
		{
			this.restrictDomain = restrictDomain;
		}

		// showWifiSelector and showBTSelector default to false here even though the schema
		// examples show true.
		public virtual bool isShowWifiSelector()
		{
			return showWifiSelector;
		}

		public virtual void setShowWifiSelector(bool showWifiSelector)
		{
			this.showWifiSelector = showWifiSelector;
		}

		public virtual bool isWorkOffline()
		{
			return workOffline;
		}

		// Independent of showOfflineMessage and offlineMessage; setting one does not change the
		// others.
		public virtual void setWorkOffline(bool workOffline)
		{
			this.workOffline = workOffline;
		}

		public virtual bool isShowBTSelector()
		{
			return showBTSelector;
		}

		public virtual void setShowBTSelector(bool showBTSelector)
		{
			this.showBTSelector = showBTSelector;
		}

		public virtual bool isShowOfflineMessage()
		{
			return showOfflineMessage;
		}

		public virtual void setShowOfflineMessage(bool showOfflineMessage)
		{
			this.showOfflineMessage = showOfflineMessage;
		}

		// Null until set; this class does not tie it to isShowOfflineMessage.
		public virtual string getOfflineMessage()
		{
			return offlineMessage;
		}

		// Storing a message does not turn on showOfflineMessage; the two are set separately.
		public virtual void setOfflineMessage(string offlineMessage)
		{
			this.offlineMessage = offlineMessage;
		}

		// Stores any int, though the schema lists only 0 and 1.
		public virtual void setBackButtonSelect(int select)
		{
			backButtonSelect = select;
		}

		public virtual int getBackButtonSelect()
		{
			return backButtonSelect;
		}

		public virtual void setHomeButtonSelect(int select)
		{
			homeButtonSelect = select;
		}

		// Returns the raw code; this class does not interpret it.
		public virtual int getHomeButtonSelect()
		{
			return homeButtonSelect;
		}

		public virtual void setCecWakeLockSupport(bool cecWakeLockSupport)
		{
			this.cecWakeLockSupport = cecWakeLockSupport;
		}

		// False unless setCecWakeLockSupport(true) was called or JSON supplied true.
		public virtual bool isCecWakeLockSupport()
		{
			return cecWakeLockSupport;
		}

		// Stores the reference, not a copy, so changes to the passed object show through
		// getNavigationData.
		public virtual void setNavigationData(NavigationData navigationData)
		{
			this.navigationData = navigationData;
		}

		// May return null on an instance that never had navigation data set.
		public virtual NavigationData getNavigationData()
		{
			return navigationData;
		}

		// Independent of hideStatusBar; hiding both bars takes two calls.
		public virtual void setHideNavigationBar(bool hideNavigationBar)
		{
			this.hideNavigationBar = hideNavigationBar;
		}

		public virtual bool isHideNavigationBar()
		{
			// False for a new instance until the setter or JSON supplies true.
			return hideNavigationBar;
		}

		public virtual string getCustomLauncherPackage()
		{
			return customLauncherPackage;
		}

		// Stored as given; nothing in this class checks it against any app list.
		public virtual void setCustomLauncherPackage(string customLauncherPackage)
		{
			this.customLauncherPackage = customLauncherPackage;
		}

		public virtual string getBkImgName()
		{
			return bkImgName;
		}

		public virtual void setBkImgName(string bkImgName)
		{
			this.bkImgName = bkImgName;
		}

		// Returns the URL as stored, null until set.
		public virtual string getBkImgUrl()
		{
			return bkImgUrl;
		}

		// Stores the URL string as given, with no format check or download.
		public virtual void setBkImgUrl(string bkImgUrl)
		{
			this.bkImgUrl = bkImgUrl;
		}
	}
}
