/*
 * Builds a guider tied to one page name, which GuiderManager matches when that page opens. Tag
 * must name a GuiderTag member, because Enum.Parse throws otherwise. StepList is resolved into
 * steps through the shared step table.
 */
using System;

namespace FensaVel.Guider
{
    [Serializable]
    public class FirstOpenGuiderData
    {
        public int GuiderId;

        public int Priority;

        public string StepList;

        public string Tag;

        public string KeyPageName;
    }

    public class FirstOpenGuider : BaseGuider
    {
        public string KeyPageName { get; private set; }

        public FirstOpenGuider(FirstOpenGuiderData foGuiderData)
        {
            KeyPageName = foGuiderData.KeyPageName;
            GuiderId = foGuiderData.GuiderId;
            Priority = foGuiderData.Priority;
            Tag = (GuiderTag)Enum.Parse(typeof(GuiderTag), foGuiderData.Tag);
            ResolveStepData(foGuiderData.StepList);
            GType = GuiderType.FirstOpen;
        }
    }
}
