// Stand-in for com.alriro.lib.core's messaging: BaseMessage and the MessagingSystem queue that the map's
// doors post to (reached as the game's Singleton<MessagingSystem>). Nothing in the code listens, so a
// queued message is only kept.
using System.Collections.Generic;

namespace com.alriro.lib.core
{
    public abstract class BaseMessage
    {
    }

    public class MessagingSystem
    {
        private readonly Queue<BaseMessage> queue = new Queue<BaseMessage>();

        public void QueueMessage(BaseMessage message)
        {
            queue.Enqueue(message);
        }
    }
}
