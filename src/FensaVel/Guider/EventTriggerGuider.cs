/*
 * Builds a guider from serialized event-trigger data. It copies the ID, priority and trigger event
 * name, parses Tag as a GuiderTag member name, resolves the step list and sets its type to
 * EventTrigger.
 */
namespace FensaVel.Guider
{
	using System;

	[Serializable]
	public class EventTriggerGuiderData
	{
		public int GuiderId;

		public int Priority;

		public string StepList;

		public string Tag;

		public string TriggerEventName;
	}

	public class EventTriggerGuider : BaseGuider
	{
		public string TriggerEventName {
			get;
			private set;
		}

		public EventTriggerGuider (EventTriggerGuiderData etData)
		{
			this.GuiderId = etData.GuiderId;
			this.Priority = etData.Priority;
			this.TriggerEventName = etData.TriggerEventName;
			this.Tag = (GuiderTag)Enum.Parse (typeof(GuiderTag), etData.Tag);
			this.ResolveStepData (etData.StepList);
			GType = GuiderType.EventTrigger;
		}
	}
}
