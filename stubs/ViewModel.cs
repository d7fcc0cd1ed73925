// Stand-in for the host's FeatureGenerics.ViewModel: a feature's parameters and the view model that
// holds them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureGenerics.ViewModel
{
    public abstract class Parameter
    {
        protected Parameter(string name, string label)
        {
            Name = name;
            Label = label;
        }

        public string Name { get; }
        public string Label { get; }
        public string Unit { get; set; }

        public event EventHandler ValueChanged;

        internal abstract bool IsWithinRange { get; }

        /// <summary>
        /// Takes the value, Min and Max of another parameter of the same type.
        /// </summary>
        internal abstract void CopyFrom(Parameter other);

        internal abstract bool ValueEquals(Parameter other);

        protected void InvokeValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Parameter<T> : Parameter where T : IComparable<T>
    {
        private T value;

        public Parameter(string name, string label)
            : base(name, label)
        {
        }

        public T Min { get; set; }
        public T Max { get; set; }

        public T Value
        {
            get { return value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value))
                {
                    return;
                }

                this.value = value;
                InvokeValueChanged();
            }
        }

        internal override bool IsWithinRange
        {
            get { return Value.CompareTo(Min) >= 0 && Value.CompareTo(Max) <= 0; }
        }

        internal override void CopyFrom(Parameter other)
        {
            Parameter<T> parameter = (Parameter<T>)other;
            Min = parameter.Min;
            Max = parameter.Max;
            Value = parameter.Value;
        }

        internal override bool ValueEquals(Parameter other)
        {
            return other is Parameter<T> parameter && EqualityComparer<T>.Default.Equals(Value, parameter.Value);
        }
    }

    public abstract class FeatureViewModel : ICloneable
    {
        protected FeatureViewModel(string featureId, string readableName, int featureVersion, int? featureIdExtension)
        {
            FeatureId = featureId;
            ReadableName = readableName;
            FeatureVersion = featureVersion;
            FeatureIdExtension = featureIdExtension;
        }

        public string FeatureId { get; }
        public string ReadableName { get; }
        public int FeatureVersion { get; }
        public int? FeatureIdExtension { get; }
        public bool HasEnabled { get; set; } = true;
        public Dictionary<string, Parameter> Parameters { get; protected set; }

        /// <summary>
        /// Set by Validate().
        /// </summary>
        public bool IsValid { get; private set; } = true;

        public event EventHandler<bool> ViewModelChanged;

        public abstract void InitializeParameterDictionary();
        public abstract object Clone();
        public abstract bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration);

        /// <summary>
        /// The model is valid when every parameter's value lies within its Min..Max.
        /// </summary>
        public void Validate()
        {
            IsValid = Parameters.Values.All(parameter => parameter.IsWithinRange);
        }

        public virtual void Copy(FeatureViewModel model)
        {
            foreach (KeyValuePair<string, Parameter> pair in Parameters)
            {
                pair.Value.CopyFrom(model.Parameters[pair.Key]);
            }

            HasEnabled = model.HasEnabled;
        }

        /// <summary>
        /// True when the parameters' values match.
        /// </summary>
        protected bool EqualsWithParams(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            return Parameters.All(pair => other.Parameters.TryGetValue(pair.Key, out Parameter parameter) && pair.Value.ValueEquals(parameter));
        }

        protected void SubscribeEvents()
        {
            foreach (Parameter parameter in Parameters.Values)
            {
                parameter.ValueChanged += HandleParameterValueChanged;
            }
        }

        protected void UnsubscribeEvents()
        {
            foreach (Parameter parameter in Parameters.Values)
            {
                parameter.ValueChanged -= HandleParameterValueChanged;
            }
        }

        protected void InvokeViewModelChanged(bool e)
        {
            ViewModelChanged?.Invoke(this, e);
        }

        private void HandleParameterValueChanged(object sender, EventArgs e)
        {
            Validate();
            InvokeViewModelChanged(false);
        }
    }
}
