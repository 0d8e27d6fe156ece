/*
 * Event data carrying a command string and its response string, both fixed at construction. The
 * AsyncOperation is handed on to the AsyncEventArgs base.
 */
using System;
using System.ComponentModel;

namespace SELLERIX.NetPF3
{
    [Serializable]
    public class CommandResponseEventArgs : AsyncEventArgs
    {
        private readonly string _command;
        private readonly string _response;

        /// <summary>
        /// Being internal, the constructor can be called only within this assembly, and it stores
        /// null strings unchanged.
        /// </summary>
        internal CommandResponseEventArgs(string command, string response, AsyncOperation async)
            : base(async) {
            _command = command;
            _response = response;
        }

        public string Command {
            get {
                return _command;
            }
        }

        public string Response {
            get {
                return _response;
            }
        }

    }
}
