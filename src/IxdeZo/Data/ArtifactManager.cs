/*
 * Holds one template ArtifactInfo per artifact Id, built from LocalData's artifact rows in
 * InitLocalData, and hands out copies looked up by unlock dungeon.
 */
using System.Collections.Generic;

namespace IxdeZo.Data
{
	[XLua.Hotfix( XLua.HotfixFlag.Stateless )]
	[XLua.LuaCallCSharp( XLua.GenFlag.No )]
	public class ArtifactManager : Singleton<ArtifactManager>
	{
		public Dictionary<int, ArtifactInfo> ArtifactDic;

		public ArtifactManager()
		{
			ArtifactDic = new Dictionary<int, ArtifactInfo>();
		}

		[SingletonData( "Init" )]
		public override void InitLocalData()
		{
			MonoSingleton<LocalData>.Instance.ArtifactDataList.ForEach( delegate ( ArtifactData artiData )
			{
				// A repeated Id among the rows makes Add throw during initialisation.
				ArtifactDic.Add( artiData.Id, new ArtifactInfo( artiData ) );
			} );
		}

		public ArtifactInfo GetArtifactByDungeonId( int duId )
		{
			foreach ( ArtifactInfo artifact in ArtifactDic.Values )
			{
				if ( artifact.UnlockDungeonId == duId )
				{
					// Returns a copy of the first match in dictionary enumeration order, so
					// callers can change its flags without touching the template. Returns null
					// when no artifact unlocks with that dungeon.
					return artifact.GetCopy();
				}
			}
            return null;
		}
	}
}
