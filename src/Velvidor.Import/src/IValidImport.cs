/*
 * Base for imported rows that check themselves. Each row starts valid with an empty message list,
 * and Validate, written by subclasses, records problems through OnError or OnMessage, either of
 * which marks the row invalid.
 */
using System;
using System.Collections.Generic;

namespace Velvidor
{
    public abstract class IValidImport
    {
        public IValidImport()
        {
            this.Valid = true;
            this.ValidMessages = new List<ValidMessage>();
        }
        public abstract void Validate();

        public bool Valid { get; set; }
        public List<ValidMessage> ValidMessages { get; set; }
        public void OnError(Exception ex)
        {
            OnError("", ex);
        }

        public void OnError(string key, Exception ex)
        {
            this.Valid = false;
            // Recreates the list if it was set to null, so adding a message never fails on a
            // missing list.
            if (this.ValidMessages == null) this.ValidMessages = new List<ValidMessage>();
            string msg = "Hata Oluştu :" + ex.Message;
            // A non-empty key switches the message to the keyed prefix; the exception itself is
            // kept on the message for later inspection.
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
}
