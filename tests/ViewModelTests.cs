/*
 * Checks the view model the plug-in builds and how InitializeViewModel applies device limits. A
 * new model holds exactly one fade-time parameter, in milliseconds, with the fixed range and its
 * minimum as the starting value. Each limit the device gives replaces only that bound, and null
 * properties keep both bounds. All three initializations leave HasEnabled false. A null model and
 * a model of another type are refused with different exceptions.
 */
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureStartFadeUpTime;
using System;
using Utility;
using Utility.AST;
using Xunit;
using Plugin = FeatureStartFadeUpTime.FeatureStartFadeUpTime;

public class ViewModelTests
{
    [Fact]
    public void GetViewModelHoldsTheFadeTimeParameter()
    {
        FeatureViewModel model = new Plugin().GetViewModel(1);

        Assert.Equal(FeatureSet.StartUpFadeTime.FeatureId, model.FeatureId);
        Assert.Equal(FeatureSet.StartUpFadeTime.ShortName, model.ReadableName);
        Assert.Single(model.Parameters);
        Parameter<int> fadeTime = (Parameter<int>)model.Parameters[ASTParameters.FadeTime];
        Assert.Equal("Start-up fade time", fadeTime.Label);
        Assert.Equal(FeatureGenericStrings.ViewModel_MilliSeconds, fadeTime.Unit);
        // Min, Max and Value compared at once; the value starts at the minimum, 100.
        Assert.Equal((ASTFadeTime.Min, ASTFadeTime.Max, ASTFadeTime.Min), (fadeTime.Min, fadeTime.Max, fadeTime.Value));
    }

    [Fact]
    public void InitializeViewModelAppliesEachGivenLimit()
    {
        Plugin plugin = new Plugin();
        FeatureViewModel minimumOnly = plugin.GetViewModel(1);
        FeatureViewModel maximumOnly = plugin.GetViewModel(1);
        FeatureViewModel noProperties = plugin.GetViewModel(1);

        plugin.InitializeViewModel(new DeviceProperties { MinimumAstValue = 500 }, minimumOnly);
        plugin.InitializeViewModel(new DeviceProperties { MaximumAstValue = 2000 }, maximumOnly);
        // Null properties are accepted and change neither bound.
        plugin.InitializeViewModel(null, noProperties);

        Assert.Equal((500, ASTFadeTime.Max), (Host.FadeTime(minimumOnly).Min, Host.FadeTime(minimumOnly).Max));
        Assert.Equal((ASTFadeTime.Min, 2000), (Host.FadeTime(maximumOnly).Min, Host.FadeTime(maximumOnly).Max));
        Assert.Equal((ASTFadeTime.Min, ASTFadeTime.Max), (Host.FadeTime(noProperties).Min, Host.FadeTime(noProperties).Max));
        Assert.All(new[] { minimumOnly, maximumOnly, noProperties }, model => Assert.False(model.HasEnabled));
    }

    [Fact]
    public void InitializeViewModelRefusesANullModelAndAnotherType()
    {
        Plugin plugin = new Plugin();

        Assert.Throws<ArgumentException>(() => plugin.InitializeViewModel(new DeviceProperties(), null));
        // A null model gives ArgumentException, while a model of the wrong type gives
        // InvalidCastException.
        Assert.Throws<InvalidCastException>(() => plugin.InitializeViewModel(new DeviceProperties(), new OtherViewModel()));
    }
}
