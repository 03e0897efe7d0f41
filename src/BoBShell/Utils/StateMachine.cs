/*
 * Keeps each state's behaviour in dictionaries keyed by state: target lists, check entries, and
 * keep, enter and update delegates. OpenTransition and the Set*Event calls fill these tables, and
 * each Update reads them for the current State only. Update and ForceState both change state
 * through Enter, so the enter event runs on every change, even when re-entering the same state.
 * State is default(T) until it is forced or a transition happens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BoBShell.Utils
{
    /// <summary>
    /// A state machine driven by Update. While the current state's keep event returns true the
    /// machine stays; otherwise (or when the state has no keep event) the check events of the states
    /// opened from it are tried, highest priority first (registration order among equals), and the
    /// first that returns true is entered (its enter event runs). The current state's update event
    /// then runs.
    /// </summary>
    public class StateMachine<T>
    {
        /// <summary>
        /// Order is the checkOrder value at the time the check was set, and it breaks priority
        /// ties. Setting a state's check again gives it a newer Order, which moves it behind its
        /// equals.
        /// </summary>
        private class CheckEntry
        {
            public Func<bool> Check;
            public int Priority;
            public int Order;
        }

        private readonly Dictionary<T, List<T>> transitions = new Dictionary<T, List<T>>();
        private readonly Dictionary<T, CheckEntry> checkEvents = new Dictionary<T, CheckEntry>();
        private readonly Dictionary<T, Func<bool>> keepEvents = new Dictionary<T, Func<bool>>();
        private readonly Dictionary<T, Action> enterEvents = new Dictionary<T, Action>();
        private readonly Dictionary<T, Action> updateEvents = new Dictionary<T, Action>();
        /// <summary>
        /// Grows with every SetCheckEvent call and goes back to zero only in Clear.
        /// </summary>
        private int checkOrder;

        public T State { get; private set; }

        /// <summary>The object the machine runs for.</summary>
        public GameObject ParentGO { get; set; }

        /// <summary>
        /// Enters the state directly, without checks, and runs its enter event.
        /// </summary>
        public T ForceState
        {
            set { Enter(value); }
        }

        /// <summary>
        /// Empties every table but leaves State and ParentGO as they are, so the next Update runs
        /// in the old state with no events.
        /// </summary>
        public void Clear()
        {
            transitions.Clear();
            checkEvents.Clear();
            keepEvents.Clear();
            enterEvents.Clear();
            updateEvents.Clear();
            checkOrder = 0;
        }

        public void OpenTransition(T from, T to)
        {
            List<T> targets;
            if (!transitions.TryGetValue(from, out targets))
            {
                targets = new List<T>();
                transitions.Add(from, targets);
            }
            // A duplicate transition is ignored, so each target is tried at most once per Update.
            if (!targets.Contains(to))
            {
                targets.Add(to);
            }
        }

        public void SetCheckEvent(T state, Func<bool> check, int priority = 0)
        {
            checkEvents[state] = new CheckEntry { Check = check, Priority = priority, Order = checkOrder++ };
        }

        public void SetKeepEvent(T state, Func<bool> keep)
        {
            keepEvents[state] = keep;
        }

        public void SetEnterEvent(T state, Action enter)
        {
            enterEvents[state] = enter;
        }

        public void SetUpdateEvent(T state, Action update)
        {
            updateEvents[state] = update;
        }

        public void Update()
        {
            Func<bool> keep;
            // A missing or null keep delegate counts as not staying, so transitions are tried on
            // every Update.
            bool stay = keepEvents.TryGetValue(State, out keep) && keep != null && keep();
            if (!stay)
            {
                T next;
                if (TryTransition(out next))
                {
                    Enter(next);
                }
            }
            // State is read again after a possible Enter, so the newly entered state's update
            // event runs in the same call.
            Action update;
            if (updateEvents.TryGetValue(State, out update) && update != null)
            {
                update();
            }
        }

        private bool TryTransition(out T next)
        {
            next = default(T);
            List<T> targets;
            if (!transitions.TryGetValue(State, out targets))
            {
                return false;
            }
            List<KeyValuePair<T, CheckEntry>> candidates = new List<KeyValuePair<T, CheckEntry>>();
            foreach (T target in targets)
            {
                CheckEntry entry;
                // A target with no check event, or a null one, is never entered by Update; only
                // ForceState reaches it.
                if (checkEvents.TryGetValue(target, out entry) && entry.Check != null)
                {
                    candidates.Add(new KeyValuePair<T, CheckEntry>(target, entry));
                }
            }
            // Higher priority sorts first, then lower Order. For example, A(priority 0, order 3)
            // and B(priority 2, order 5) try B first. With equal priorities, A would go first.
            candidates.Sort((a, b) => a.Value.Priority != b.Value.Priority
                ? b.Value.Priority.CompareTo(a.Value.Priority)
                : a.Value.Order.CompareTo(b.Value.Order));
            foreach (KeyValuePair<T, CheckEntry> candidate in candidates)
            {
                if (candidate.Value.Check())
                {
                    next = candidate.Key;
                    return true;
                }
            }
            return false;
        }

        private void Enter(T state)
        {
            // State is set before the enter event runs, so that event already sees the new State.
            State = state;
            Action enter;
            if (enterEvents.TryGetValue(State, out enter) && enter != null)
            {
                enter();
            }
        }
    }
}
