/*
 * Defines an application exception whose parameterless constructor falls back to a fixed default
 * message.
 */
using System;

namespace com.eldenix.www.exceptions
{
    class MyException : ApplicationException
    {
        public MyException(string message) : base(message) { }
        public MyException() : this("未声明任何异常消息！") { }

        /// <summary>
        /// The override returns the base message unchanged.
        /// </summary>
        public override string Message
        {
            get
            {
                return base.Message;
            }
        }
    }
}
