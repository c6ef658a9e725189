/*
 * Exception for criteria serialization failures, with the usual message and inner-exception
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Norritro.Modules.CriteriaBuilder.Serialization
{
    [Serializable]
    public class CriteriaSerializationException : Exception
    {
        public CriteriaSerializationException()
        {
        }

        public CriteriaSerializationException(string message) : base(message)
        {
        }

        public CriteriaSerializationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Runtime serialization uses this constructor to rebuild the exception from
        /// SerializationInfo. The Serializable attribute marks the type for that use.
        /// </summary>
        protected CriteriaSerializationException(
            SerializationInfo info,
            StreamingContext context
        ) : base(info, context)
        { }
    }
}
