/*
 * Base for model parts that write themselves into an XML node, read back from one, compare by
 * value and copy into another instance; CopyTo hands the error logger to the target before the
 * subclass's CopyToInternal copies its own data.
 */
using System;
using QuareTix.Common.UnitConversion;
using System.Xml;

namespace QuareTix.DiwaCalculations
{
    public abstract class AbstractModelBase<T> : IEquatable<T> where T : class
    {
        protected IModelErrorLogger _errorHandler;

        abstract internal void ReadXml(XmlNode xmlNode);
        abstract internal void BuildXml(XmlNode xmlNode);
        abstract public bool Equals(T other);
        abstract internal void CopyToInternal(AbstractModelBase<T> other);

        internal void CopyTo(AbstractModelBase<T> other)
        {
            other._errorHandler = this._errorHandler;
            CopyToInternal(other);
        }

        public AbstractModelBase(IModelErrorLogger errorHandler)
        {
            _errorHandler = errorHandler;
        }
    }
}
