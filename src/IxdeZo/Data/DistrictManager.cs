/*
 * Fetches the server-district list over HTTP and keeps it in static fields: all districts, the
 * player's current district, the player's own districts and the recommended ones.
 * RefreshDistrictList posts the SDK user name, and RefreshListCallBack parses the JSON reply and
 * resolves the id lists to DistrictData entries. The callback then hides the district with id 0
 * unless the server version check allows it and reports through the saved callback. A failed
 * request retries every second until one succeeds, so the callback only ever receives true.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;
using BestHTTP;
using IxdeZo.AB;

namespace IxdeZo.Data
{   
    public class DistrictData : IComparable<DistrictData>
    {
        public int DisId;
        public string DisName;
        public DistrictState DisState;
        public string DisUrl;

        /// <summary>
        /// Compares the other id to this one, so sorting puts the larger DisId first; ids 1, 3, 2
        /// sort to 3, 2, 1.
        /// </summary>
        public int CompareTo(DistrictData district)
        {
            return district.DisId.CompareTo(this.DisId);
        } 
    }

    public class DistrictAreaData
    {
        public List<DistrictData> DistrictDataList;
        public string AreaName;

        public DistrictAreaData(List<DistrictData> dataList, string name)
        {
            this.DistrictDataList = dataList;
            this.AreaName = name;
        }
    }

    public class DistrictCallBackData
    {
        public List<DistrictData> DistrictList;
        public List<int> MyDistrictList;
        public int MyCurDistrict;
        public List<int> RecomDistrictList;
    }

    public static class DistrictManager {

        public static DistrictData CurDistrict;
        public static List<DistrictData> DistrictList = new List<DistrictData>();
        public static List<DistrictData> MyDistrictList = new List<DistrictData>();
        public static List<DistrictData> RecomDistrictList = new List<DistrictData>();
        /// <summary>
        /// True from the start of a refresh until a successful reply arrives; it stays true through
        /// retries.
        /// </summary>
        public static bool CheckingData = false;

        /// <summary>
        /// Kept so the retry can pass the same callback again; a second refresh started in the
        /// meantime replaces it.
        /// </summary>
        private static Action<bool, string> onRefreshComplete = null;

        public static void RefreshDistrictList(Action<bool, string> onComplete)
        {
            CheckingData = true;
            onRefreshComplete = onComplete;
            // Both timeouts are 8 seconds, and the userName field carries the SDK user name.
            HTTPRequest req = new HTTPRequest(new Uri(ServerManager.MainServerUri + "district/get-district-list"));
            req.MethodType = HTTPMethods.Post;
            req.Timeout = new TimeSpan(0, 0, 8);
            req.ConnectTimeout = new TimeSpan(0, 0, 8);
            req.AddField("userName", MMSDKBrige.SDKUserName);
            req.Send();
            req.Callback = RefreshListCallBack;
        }

        private static void RefreshListCallBack(HTTPRequest originalRequest, HTTPResponse response)
        {
            // Any failure retries after a second, with no limit.
            if (response == null || !response.IsSuccess || response.StatusCode != 200)
            {
                Debug.Log("download district list fail : retrying");
                TimeHelper.StartDelayAction(() => RefreshDistrictList(onRefreshComplete), 1f);
                return;
            }
            Debug.Log("finish downloading district list");

            CheckingData = false;

            DistrictCallBackData districtData = JsonHelper.Deserialize<DistrictCallBackData>(response.DataAsText);
            DistrictList = districtData.DistrictList;
            // Null when MyCurDistrict matches no district in the reply.
            CurDistrict = DistrictList.Find(d => d.DisId == districtData.MyCurDistrict);

            // MyDistrictList and RecomDistrictList are cleared before each refresh; an id with no
            // match adds null.
            MyDistrictList.Clear();
            RecomDistrictList.Clear();
            foreach (var dId in districtData.MyDistrictList)
            {
                MyDistrictList.Add(DistrictList.Find(d => d.DisId == dId));
            }

            foreach (var dId in districtData.RecomDistrictList)
            {
                RecomDistrictList.Add(DistrictList.Find(d => d.DisId == dId));
            }

            // Stays false when there is no server version XML or when the first two version parts
            // match, and id 0 is then removed. For example, a server ShowUpdateVersion of 1.2.0
            // against a local 1.3.5 differs at the second part, and 2 < 3 gives true, so id 0
            // stays. A server 1.4 against a local 1.3 gives false.
            bool showDevDistrict = false;
            var devDistrictData = DistrictList.Find(d => d.DisId == 0);

                if (AssetBundleManager.Instance.ServerVersionXml != null)
                {
                    // Only the first ShowUpdateVersion node is read, through its code attribute.
                    // Both version strings need at least two dot-separated numeric parts for the
                    // loop below.
                    XmlNodeList xmlVNodeList = AssetBundleManager.Instance.ServerVersionXml.SelectNodes("/Config/ShowUpdateVersion");
                    string targetVer = xmlVNodeList[0].Attributes["code"].Value;
                    string[] targetFirstSubV = targetVer.Split('.');
                    string[] localFirstSubV = MonoSingleton<UniData>.Instance.VersionName.Split('.');
                    for (int i = 0; i < 2; i++)
                    {
                        if (targetFirstSubV[i] != localFirstSubV[i])
                        {
                            showDevDistrict = Convert.ToInt32(targetFirstSubV[i]) < Convert.ToInt32(localFirstSubV[i]);
                            break;
                        }
                    }
                }
            
            //Service District Off
            if (showDevDistrict == false)
            {
                if (devDistrictData != null)
                {
                    DistrictList.Remove(devDistrictData);
                }
                // When devDistrictData is null, Contains also matches a null added for an
                // unmatched id, and Remove then takes out the first such null.
                if (MyDistrictList.Contains(devDistrictData))
                {
                    MyDistrictList.Remove(devDistrictData);
                }
                if (RecomDistrictList.Contains(devDistrictData))
                {
                    RecomDistrictList.Remove(devDistrictData);
                }
            }

            // Reached only after a successful reply, and always passes true with no message.
            if (onRefreshComplete != null)
            {
                onRefreshComplete(true, null);
            }
        }
    }
}
