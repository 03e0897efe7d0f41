/*
 * Carries the door a player entered, as queued by DoorObj's trigger handler.
 */
using com.alriro.lib.core;

namespace IxdeZo.Map.Message
{
    public class DoorMessage : BaseMessage
    {
        public readonly DoorObj Door;
        public DoorMessage(DoorObj door)
        {
            Door = door;
        }
    }
}
