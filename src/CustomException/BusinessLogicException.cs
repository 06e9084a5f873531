using System;

namespace GUI.CustomException
{
    /// <summary>
    /// Ошибка бизнес-логики
    /// </summary>
    public class BusinessLogicException : Exception
    {
        public BusinessLogicException(string message)
            : base(message)
        {
        }
    }
}
