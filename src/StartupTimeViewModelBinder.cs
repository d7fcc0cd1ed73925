/*
 * Applies device-reported fade-time limits to a start-up fade view model after checking the
 * model's type.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;
using FeatureStartFadeUpTime;
using System;

internal static class StartupTimeViewModelBinder
{
    internal static void ApplyProperties(IDeviceProperties properties, FeatureViewModel model)
    {
        // Make sure the view model is not null and the set to AdjustableStartupTimeViewModel.
        if (model == null)
        {
            throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }
        else if (!(model is AdjustableStartupTimeViewModelData))
        {
            throw new InvalidCastException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        // The as-cast turns properties of another interface into null, which the private overload
        // treats as nothing to apply.
        ApplyProperties(properties as IPropertiesStartFadeUpTime, (AdjustableStartupTimeViewModelData)model);
    }

    private static void ApplyProperties(IPropertiesStartFadeUpTime properties, AdjustableStartupTimeViewModelData model)
    {
        // Cleared before the null check, so it is set false even when no properties are available.
        model.HasEnabled = false;

        if (properties == null)
        {
            return;
        }

        // Each bound is copied only when the device reports it; the current Value is not touched
        // here.
        if (properties.MinimumAstValue != null)
        {
            model.AstValue.Min = properties.MinimumAstValue.Value;
        }

        if (properties.MaximumAstValue != null)
        {
            model.AstValue.Max = properties.MaximumAstValue.Value;
        }
    }
}
