/*
 * Holds the prompts of one keyboard-interactive round, which callers can read but not add to or
 * remove from. Internal code builds it from paired prompt and echo arrays and adds items through
 * the wrapped list. Callers fill in each request's Response, and GetResponses then collects the
 * answers in prompt order.
 */
namespace SELLERIX.NetPF3
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents a collection of keyboard-interactive requests.
    /// </summary>
    [Serializable]
    public class KeyboardInteractiveRequestCollection : ReadOnlyCollection<KeyboardInteractiveRequest>
    {
        internal KeyboardInteractiveRequestCollection()
            : base(new List<KeyboardInteractiveRequest>())
        {

        }

        /// <summary>
        /// prompt[i] and echo[i] form request i. Null arrays or arrays of different lengths throw
        /// before anything is added, and two empty arrays give an empty collection.
        /// </summary>
        internal KeyboardInteractiveRequestCollection(string[] prompt, bool[] echo)
            : this()
        {
            if (prompt == null)
                throw new ArgumentNullException("prompt", "Collection cannot be null.");

            if (echo == null)
                throw new ArgumentNullException("echo", "Collection cannot be null.");

            if (prompt.Length != echo.Length)
                throw new ArgumentException("Prompt and echo arrays must be of same size.");

            for (int i = 0; i < prompt.Length; i++)
            {
                this.Add(new KeyboardInteractiveRequest(prompt[i], echo[i]));
            }
        }

        /// <summary>
        /// Items is the list the read-only base wraps, so adding here works even though public
        /// callers get no Add.
        /// </summary>
        internal void Add(KeyboardInteractiveRequest item)
        {
            this.Items.Add(item);
        }

        /// <summary>
        /// Returns one answer per request, in the same order. An unanswered request gives an empty
        /// string rather than null, so two requests with only the first answered as "abc" yield {
        /// "abc", "" }.
        /// </summary>
        internal string[] GetResponses()
        {
            var responses = new string[this.Count];

            for (int i = 0; i < this.Count; i++)
            {
                if (base[i].Response != null)
                    responses[i] = base[i].Response;
                else
                    responses[i] = string.Empty;
            }

            return responses;
        }
    }
}
