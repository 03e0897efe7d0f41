/*
 * Keeps the latest announcement title and content. They arrive in one of two ways: a login payload
 * passed to GetAnnouncementWhenLogin, or the server's reply to the getAnnouncement request that
 * GetAnnoucement sends. OnServerMessage routes that reply to HandleLoginOrRefreshEvent, but only
 * after InitEventListener has subscribed it.
 */
using LitJson;

namespace IxdeZo.Data
{
	[XLua.LuaCallCSharp( XLua.GenFlag.No )]
	[XLua.Hotfix( XLua.HotfixFlag.Stateless )]
	public class AnnouncementManager : Singleton<AnnouncementManager>
	{
		/// <summary>
		/// Either loading path sets this to true, and nothing here resets it, so a later
		/// unsuccessful reply leaves the earlier announcement in place.
		/// </summary>
		public bool IsAnnouncementLoaded { get; private set; }

		public string AnnouncementContent { get; private set; }

		public string AnnouncementTitle { get; private set; }

		[SingletonData( "InitEventListener" )]
		public override void InitEventListener()
		{
			MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
		}

		public void GetAnnoucement()
		{
			JsonData data = new JsonData();
			data["heroUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send( "getAnnouncement", data );
		}

		void HandleLoginOrRefreshEvent( JsonData data )
		{
			// The reply must carry a boolean isSuccess; when it is false, the title, content and
			// loaded flag all keep their previous values.
			bool isSuccess = (bool)data["isSuccess"];
			if ( isSuccess )
			{
				JsonData announcementData = data["announcement"];
				AnnouncementTitle = announcementData["title"].ToString();
				AnnouncementContent = announcementData["content"].ToString();
				IsAnnouncementLoaded = true;
			}
		}

		public void GetAnnouncementWhenLogin( JsonData data )
		{
			// Unlike the reply path, there is no success flag here; the presence of the
			// announcement key alone decides whether anything is updated.
			if ( data.Contains( "announcement" ) )
			{
				JsonData announcementData = data["announcement"];
				AnnouncementTitle = announcementData["title"].ToString();
                AnnouncementContent = announcementData["content"].ToString();
				IsAnnouncementLoaded = true;
			}
		}

		void OnServerMessage( string name, JsonData data )
		{
			if ( name == "getAnnouncement" )
			{
				HandleLoginOrRefreshEvent( data );	
			}
		}
	}
}
