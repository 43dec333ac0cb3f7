using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.Base.Schemas
{
    /// <summary>
    /// Base of every stored row: the surrogate key, which each schema also exposes under its own
    /// name (for example PatientMasterId), and the dates the database keeps for the row.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class BaseSchema : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by <see cref="Set{T}"/> when a property changes value.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the surrogate key of the row; null until the row has been stored.
        /// </summary>
        [DataMember]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets when the row was created, as the database recorded it.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Gets or sets when the row was last changed, as the database recorded it. The update
        /// procedures receive the value read, so a row changed since it was read is not
        /// overwritten.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public DateTime? DateModified { get; set; }

        /// <summary>
        /// Sets a property's backing field and raises <see cref="PropertyChanged"/> when the value
        /// changes.
        /// </summary>
        /// <typeparam name="T">The property type.</typeparam>
        /// <param name="property">The property, as an expression such as () => Name.</param>
        /// <param name="field">The backing field.</param>
        /// <param name="value">The new value.</param>
        protected void Set<T>(Expression<Func<T>> property, ref T field, T value)
        {
            if (Equals(field, value))
            {
                return;
            }

            field = value;
            var handler = PropertyChanged;
            if (handler != null)
            {
                var member = (MemberExpression)property.Body;
                handler(this, new PropertyChangedEventArgs(member.Member.Name));
            }
        }
    }
}
