/*
 * Contract the plugin class implements: start and stop, URL registration through getPluginURL,
 * configuration, licensing, and handlers that return text, HTML or an image for a request's
 * parameter array.
 */
namespace AbelCam
{
	public interface IWebPlugin
	{
		decimal interfaceVersion();
		int startPlugin( string configpath, string dllpath );
		bool mayStopPlugin();
		void stopPlugin();
		void getPluginURL( ref string path, ref int type );
		void configurePlugin( string configpath, string dllpath );
		bool requiresLicense();
		void haveLicense( bool havelicense, string licenseOwner );
		string getText( string[] parameters );
		string getHtml( string[] parameters );
		System.Drawing.Image getImage( string[] parameters );
		string getPluginName();
		string getPluginDescription();
		string getPluginDescriptionURL();
		string getPluginAuthor();
	}

	/// <summary>
	/// getPluginURL returns these codes as a plain int in its type argument.
	/// </summary>
	public enum WebPluginType : int
	{
		None = 0,
		Text = 1,
		Html = 2,
		Image = 3,
	}
}
