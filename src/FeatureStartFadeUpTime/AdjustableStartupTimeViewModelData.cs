/*
 * Holds the single integer fade-time parameter for the start-up fade feature, bounded by the
 * ASTFadeTime limits and starting at the minimum. The constructors build the parameter dictionary
 * before touching any parameter, since AstValue and the casts look the entry up by key. Clone goes
 * through a private constructor that copies via FeatureViewModel.Copy, so cloning skips the change
 * notification raised by the public Copy override.
 */
using FeatureGenerics.ViewModel;
using System.Collections.Generic;
using Utility.AST;

namespace FeatureStartFadeUpTime
{
    public class AdjustableStartupTimeViewModelData : FeatureViewModel
    {
        public AdjustableStartupTimeViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Must run before the three casts below, because Parameters holds the fade-time entry
            // only after this call.
            InitializeParameterDictionary();

            ((Parameter<int>)Parameters[ASTParameters.FadeTime]).Min = ASTFadeTime.Min;
            ((Parameter<int>)Parameters[ASTParameters.FadeTime]).Max = ASTFadeTime.Max;
            ((Parameter<int>)Parameters[ASTParameters.FadeTime]).Value = ASTFadeTime.Min;
        }

        private AdjustableStartupTimeViewModelData(AdjustableStartupTimeViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            base.Copy(model);
        }

        public Parameter<int> AstValue
        {
            get { return (Parameter<int>)Parameters[ASTParameters.FadeTime]; }
        }

        public override object Clone()
        {
            return new AdjustableStartupTimeViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            AdjustableStartupTimeViewModelData otherModel = other as AdjustableStartupTimeViewModelData;
            // A null or any other view model type never matches, and only a matching type reaches
            // the base parameter comparison.
            if (otherModel == null)
            {
                return false;
            }

            return base.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);

            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Sealed, so the constructor call always runs this version; each call replaces Parameters
        /// with a fresh dictionary, dropping earlier parameter objects and the bounds set on them.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Dictionary<string, Parameter> parameters = new Dictionary<string, Parameter>();

            parameters.Add(ASTParameters.FadeTime,
                new Parameter<int>(ASTParameters.FadeTime, Strings.FadeTimeLabel) { Unit = FeatureGenerics.FeatureGenericStrings.ViewModel_MilliSeconds });

            Parameters = parameters;
        }
    }
}
