// Stand-in for Prism 4 (Microsoft.Practices.Prism), which no registry here serves: only the
// members this project calls.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// Where a subscriber is called: on the publishing thread, or on the thread that subscribed.
    /// </summary>
    public enum ThreadOption
    {
        PublisherThread, UIThread
    }

    /// <summary>
    /// An event that carries a payload to every subscriber.
    /// </summary>
    public class CompositePresentationEvent<TPayload>
    {
        private readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            Subscribe(action, ThreadOption.PublisherThread);
        }

        /// <summary>
        /// A UIThread subscriber is posted to the synchronization context it subscribed on, unless
        /// the publisher is already there; with no such context it is called directly.
        /// </summary>
        public void Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            Action<TPayload> subscriber = action;
            SynchronizationContext context = SynchronizationContext.Current;
            if (threadOption == ThreadOption.UIThread && context != null)
            {
                subscriber = payload =>
                {
                    if (SynchronizationContext.Current == context)
                        action(payload);
                    else
                        context.Post(state => action((TPayload)state), payload);
                };
            }

            lock (subscribers)
            {
                subscribers.Add(subscriber);
            }
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] current;
            lock (subscribers)
            {
                current = subscribers.ToArray();
            }
            foreach (Action<TPayload> subscriber in current)
                subscriber(payload);
        }
    }
}
