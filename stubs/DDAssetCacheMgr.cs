// Stand-in for the game's asset-bundle cache (DDAssetCacheMgr), not part of these scripts: it loads
// nothing, and only reports, a frame later, that it is ready.
using System;
using System.Collections;

namespace DDAssetCacheMgr
{
    public class AssetMgr
    {
        public static IEnumerator Initialize(Action onInited)
        {
            yield return null;
            onInited();
        }
    }
}
