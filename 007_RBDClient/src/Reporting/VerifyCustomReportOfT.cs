/*
 * Checks each row of type T against the validator attributes on T's properties and returns error
 * entries only for rows that fail. GetErrorItems first calls Initialize, which reads T's
 * properties by reflection, finds the primary-key property, builds one PropertyValidator per
 * attribute and records the values that repeat for result-set validators. GetErrors then walks the
 * rows. ValidateRow and ValidateUnique read the state that Initialize built, so that state must
 * exist before any row is checked.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Castle.ActiveRecord;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;

namespace RBD.Client.Reporting
{
    public abstract class VerifyCustomReport<T>
    {
        private T[] _items;

        protected T[] Items
        {
            // GetData runs on the first access and its array is reused afterwards. A null result
            // is not cached, so GetData would run again.
            get { return _items ?? (_items = GetData()); }
        }

        protected int? region;

        /// <summary>
        /// Initialize must run before enumeration because the row checks read _validators and
        /// _notUniqueValues. ToList runs the lazy iterator at once, while that state is current.
        /// Each call rebuilds all of it.
        /// </summary>
        protected List<DomainErrorItem> GetErrorItems()
        {
            Initialize();
            return GetErrors().ToList();
        }

        /// <summary>
        /// A row with no validator failures produces nothing. AdditionValidate is consulted only
        /// for rows that already failed, so its errors alone never create an entry. A null result
        /// from it is treated as empty.
        /// </summary>
        private IEnumerable<DomainErrorItem> GetErrors()
        {
            foreach (var row in Items)
            {
                var errors = ValidateRow(row).ToArray();
                if (errors.Any())
                {
                    var errorItem = new DomainErrorItem();
                    SetItemId(row, errorItem);
                    errorItem.FieldErrorList.AddRange(errors);
                    var additionalErrors = AdditionValidate(row);
                    errorItem.FieldErrorList.AddRange(additionalErrors ?? new Collection<FieldErrorItem>());
                    yield return errorItem;
                }
            }
        }

        protected virtual IEnumerable<FieldErrorItem> AdditionValidate(T item)
        {
            yield break;
        }

        /// <summary>
        /// Consulted only for ICustomPropertyValidator attributes. The uniqueness check runs
        /// whether or not this returns true.
        /// </summary>
        protected virtual bool NeedValidateProperty(T item, PropertyInfo property, Type validatorType)
        {
            return true;
        }

        /// <summary>
        /// Validators run in list order and each failure yields its own FieldErrorItem. A property
        /// with two failing attributes therefore gives two errors. When one attribute is both a
        /// result-set and a custom property validator, the second check's result replaces the
        /// first's.
        /// </summary>
        private IEnumerable<FieldErrorItem> ValidateRow(T row)
        {
            foreach (var propertyValidator in _validators)
            {
                var property = propertyValidator.Property;
                var propertyValidatorAttribute = propertyValidator.ValidatorAttribute;
                string validateResult = null;
                if (propertyValidator.IsResultSetValidator())
                {
                    validateResult = ValidateUnique(row, propertyValidator);
                }
                if ((propertyValidatorAttribute is ICustomPropertyValidator) &&
                    NeedValidateProperty(row, property, propertyValidatorAttribute.GetType()))
                {
                    var validator = propertyValidatorAttribute as ICustomPropertyValidator;
                    validateResult = validator.Validate(property.GetValue(row, null));
                }
                if (validateResult != null)
                {
                    var error = CreateError(property);
                    error.ErrorList.Add(validateResult);
                    yield return error;
                }
            }
        }

        protected abstract T[] GetData();

        #region Validates Info

        /// <summary>
        /// Maps a property to the (value, group) pairs that occur more than once across Items.
        /// FindDublicates fills it and ValidateUnique reads it.
        /// </summary>
        private Dictionary<PropertyInfo, HashSet<UniqueValueItem>> _notUniqueValues;

        public class ResultSetDubl
        {
            public ResultSetDubl(PropertyInfo property, object value)
            {
                Property = property;
                Value = value;
            }

            public PropertyInfo Property { get; private set; }

            public object Value { get; private set; }

        }

        /// <summary>
        /// Pairs a property with one validator attribute. A property with several attributes gets
        /// several instances.
        /// </summary>
        public class PropertyValidator
        {

            public PropertyValidator(PropertyInfo property, CustomRbdValidatorAttribute validator)
            {
                Property = property;
                ValidatorAttribute = validator;
                SetupGroupProperty();
            }

            public PropertyInfo Property { get; private set; }

            public PropertyInfo GroupProperty { get; private set; }

            public CustomRbdValidatorAttribute ValidatorAttribute { get; private set; }

            public bool IsResultSetValidator()
            {
                return ValidatorAttribute is ICustomResultSetValidator;
            }

            /// <summary>
            /// The group column is looked up by name on T. An unknown name leaves GroupProperty
            /// null, so values are compared without a group.
            /// </summary>
            private void SetupGroupProperty()
            {
                if (IsResultSetValidator())
                {
                    var groupColumn = ((ICustomResultSetValidator) ValidatorAttribute).GroupColumn;
                    if (!string.IsNullOrEmpty(groupColumn))
                    {
                        GroupProperty = typeof (T).GetProperty(groupColumn);
                    }
                }
            }
        }

        #endregion

        #region

        private PropertyInfo[] _properties;

        private PropertyInfo _primaryKeyProperty;

        private List<PropertyValidator> _validators;

        /// <summary>
        /// Order matters here. _properties must be set before the primary-key and validator
        /// lookups, and _validators must exist before FindDublicates. FindDublicates also reads
        /// Items, so GetData runs here on first use.
        /// </summary>
        private void Initialize()
        {
            _notUniqueValues = new Dictionary<PropertyInfo, HashSet<UniqueValueItem>>();
            _properties = GetProperties();
            FindPrimaryKeyProperty();
            InitializeValidators();
            FindDublicates();
        }

        private PropertyInfo[] GetProperties()
        {
            // Non-public properties are included, so attributes on private properties are honoured
            // too.
            return typeof (T).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        private void FindDublicates()
        {
            foreach (var propertyValidator in _validators)
            {
                if (propertyValidator.IsResultSetValidator())
                {
                    FindDublicates(propertyValidator);
                }
            }
        }

        /// <summary>
        /// Pairs for which IsNotEmpty is false are dropped, so they never count as duplicates. For
        /// example, if three rows give equal pairs and a fourth gives a different pair, only the
        /// repeated pair is stored. Equality is whatever UniqueValueItem defines.
        /// </summary>
        private void FindDublicates(PropertyValidator propertyValidator)
        {
            var property = propertyValidator.Property;
            var groupProperty = propertyValidator.GroupProperty;
            var valuesView = new List<UniqueValueItem>();
            foreach (var value in Items)
            {
                var row = value;
                var primaryValue = property.GetValue(row, null);
                var groupValue = groupProperty != null ? groupProperty.GetValue(row, null) : null;
                var uniqueValueItem = new UniqueValueItem(primaryValue, groupValue);
                if (uniqueValueItem.IsNotEmpty())
                {
                    valuesView.Add(uniqueValueItem);
                }
            }
            var dubls = valuesView.GroupBy(x => x).Where(x => x.Count() > 1).ToList();
            foreach (var dubl in dubls)
            {
                if (!_notUniqueValues.ContainsKey(property))
                {
                    _notUniqueValues.Add(property, new HashSet<UniqueValueItem>());
                }
                _notUniqueValues[property].Add(dubl.Key);
            }
        }

        /// <summary>
        /// The first property carrying PrimaryKeyAttribute wins, with inherited attributes counted.
        /// If none has it, the field stays null and error entries keep their default Id.
        /// </summary>
        private void FindPrimaryKeyProperty()
        {
            foreach (var property in _properties)
            {
                var rbdPropertyAttributes = property.GetCustomAttributes(typeof (PrimaryKeyAttribute), true);
                if (rbdPropertyAttributes.Length > 0)
                {
                    _primaryKeyProperty = property;
                    return;
                }
            }
        }

        /// <summary>
        /// Inherited attributes count as well.
        /// </summary>
        private void InitializeValidators()
        {
            _validators = new List<PropertyValidator>();
            foreach (var property in _properties)
            {
                var rbdPropertyAttributes = property.GetCustomAttributes(typeof (CustomRbdValidatorAttribute), true);
                foreach (var rbdPropertyAttribute in rbdPropertyAttributes)
                {
                    var attribute = (CustomRbdValidatorAttribute) rbdPropertyAttribute;
                    _validators.Add(new PropertyValidator(property, attribute));
                }
            }
        }

        private void SetItemId(T row, DomainErrorItem errorItem)
        {
            if (_primaryKeyProperty != null)
            {
                // The key value must be a non-null Guid, or the unboxing cast throws.
                errorItem.Id = (Guid) _primaryKeyProperty.GetValue(row, null);
            }
        }

        /// <summary>
        /// The result is HTML: the description is wrapped in bold tags, and a fixed placeholder
        /// text is used when the property has no description.
        /// </summary>
        private FieldErrorItem CreateError(PropertyInfo property)
        {
            var error = new FieldErrorItem();
            error.FieldName = property.Name;
            error.FieldDescription = property.GetPropertyInfoDescription();
            if (string.IsNullOrEmpty(error.FieldDescription))
            {
                error.FieldDescription = "<Наименование поля не задано>";
            }
            error.FieldDescription = "<b>" + error.FieldDescription + "</b>";
            return error;
        }

        /// <summary>
        /// Rebuilds the same pair as FindDublicates and looks it up in the stored duplicates. Null
        /// means the property had no duplicates, the pair is empty, or the pair is unique.
        /// Otherwise the message includes the raw value.
        /// </summary>
        private string ValidateUnique(object row, PropertyValidator validator)
        {
            var property = validator.Property;
            if (_notUniqueValues.ContainsKey(property))
            {
                var rawValue = property.GetValue(row, null);
                object providerValue = null;
                if (validator.GroupProperty != null)
                {
                    providerValue = validator.GroupProperty.GetValue(row, null);
                }

                var uniqueValueItem = new UniqueValueItem(rawValue, providerValue);

                if (uniqueValueItem.IsNotEmpty())
                {
                    var notUniqueValueItems = _notUniqueValues[property];
                    if (notUniqueValueItems.Contains(uniqueValueItem))
                    {
                        return string.Format("значение {0} не уникально", rawValue);
                    }
                }
            }
            return null;
        }

        #endregion

    }
}
