/*
 * Builds a non-blocking guider from its data record. It copies the trigger stage, id, priority and
 * related page, parses the tag, converts the step list and marks the type Soft.
 */
using System;
using UnityEngine;
namespace FensaVel.Guider{
	//非阻碍 模块
	public class SoftGuider:BaseGuider
	{
        public int TriggerStage;
        public  string RelateKeyPage;
		public SoftGuider(SoftGuiderData sgData)
		{
            TriggerStage = sgData.TriggerStage;
			GuiderId=sgData.GuiderId;
			Priority = sgData.Priority;
            RelateKeyPage = sgData.RelateKeyPage;
			// Enum.Parse throws if the tag string is not a GuiderTag name; it is case-sensitive.
			Tag=(GuiderTag)Enum.Parse(typeof(GuiderTag),sgData.Tag);
			ResolveStepData(sgData.StepList);
			GType = GuiderType.Soft;
		}
	}
}
