/*
 * Validation base for a model type: an instance starts valid with an empty message list, and
 * Validate checks a passed model and returns a bool. OnError and OnMessage both set Valid to false
 * and append a ValidMessage, so a single failure marks the whole object invalid, and messages
 * accumulate in call order.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace Velvidor
{
    public abstract class TValidBase<T>
    {
        public TValidBase()
        {
            this.Valid = true;
            this.ValidMessages = new List<ValidMessage>();
        }
        public abstract bool Validate(T model);
        public bool Valid { get; set; }
        public List<ValidMessage> ValidMessages { get; set; }
        public void OnError(Exception ex)
        {
            OnError("", ex);
        }
        public void OnError(string key, Exception ex)
        {
            this.Valid = false;
            // Rebuilds the list if it was set to null, so recording never fails on a missing list.
            if (this.ValidMessages == null) this.ValidMessages = new List<ValidMessage>();
            string msg = "Hata Oluştu :" + ex.Message;
            // A non-empty key selects the keyed prefix, and the exception is stored alongside the
            // message.
            if (!string.IsNullOrEmpty(key))
            {
                msg = "Hata Oluştu [key]:" + ex.Message;
            }
            this.ValidMessages.Add(new ValidMessage() { Key = key, Message = msg, Error = ex });
        }

        public void OnMessage(string key, string message)
        {
            this.Valid = false;
            if (this.ValidMessages == null) this.ValidMessages = new List<ValidMessage>();

            this.ValidMessages.Add(new ValidMessage() { Key = key, Message = message });
        }
    }

    /// <summary>
    /// Adds nothing beyond the constraint on V.
    /// </summary>
    public abstract class TValidBase<T, V> : TValidBase<T> where V : class, new()
    {
    }
}
