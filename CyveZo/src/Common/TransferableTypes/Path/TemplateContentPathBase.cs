/*
 * Base for paths that name one editable leaf element inside a template: it holds a TemplatePath
 * plus a leaf path of type T and gives value equality over that pair. Two instances are equal only
 * when their runtime types match exactly and both parts compare equal. GetHashCode combines the
 * same two parts, so equal pairs hash alike.
 */
using System;
namespace CyveZo.Common.TransferableTypes.Path
{
    public abstract class TemplateContentPathBase<T> : IEquatable<TemplateContentPathBase<T>>
        where T : class, ILeafPath
    {
        public readonly TemplatePath templatePath;
        public readonly T editableElementPath;

        protected TemplateContentPathBase(TemplatePath templatePath, T editableElementPath)
        {
            this.templatePath = templatePath;
            this.editableElementPath = editableElementPath;
        }

        public bool Equals(TemplateContentPathBase<T> other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The exact type check means an instance never equals an instance of a subclass that
            // has the same fields.
            if (GetType() != other.GetType())
            {
                return false;
            }

            // templatePath uses whatever == resolves to for TemplatePath. editableElementPath must
            // not be null here.
            return templatePath == other.templatePath
                && editableElementPath.Equals(other.editableElementPath);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            return Equals((TemplateContentPathBase<T>)obj);
        }

        /// <summary>
        /// The null checks come first, so null == null is true and a single null side gives false
        /// without calling Equals on null.
        /// </summary>
        public static bool operator ==(TemplateContentPathBase<T> lhs, TemplateContentPathBase<T> rhs)
        {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
            {
                return true;
            }

            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
                return false;
            }
            
            return lhs.Equals(rhs);
        }

        public static bool operator !=(TemplateContentPathBase<T> lhs, TemplateContentPathBase<T> rhs)
        {
            return !(lhs == rhs);
        }

        public override int GetHashCode()
        {
            // Scaling by 397 before the XOR makes the result depend on which part each hash came
            // from. Overflow wraps in the default unchecked context, and neither field may be
            // null.
            return templatePath.GetHashCode() * 397 ^ editableElementPath.GetHashCode();
        }
    }
}
