/*
 * Drives the plug-in from the command line the way the host would, against the simulated device.
 * It builds the view model and narrows its range if limits are given, then picks a protocol script
 * by its id. It wires one data handler to that script and to a single node, writes the fade time
 * and prints the fade-time bank. It then reads the value back into TempModel and round-trips it
 * through saved file data into a newly loaded model. Exit codes: 2 for bad usage, 1 for an unknown
 * script id, 0 otherwise.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using FeatureStartFadeUpTime;
using NetworkLayout;
using System;
using Plugin = FeatureStartFadeUpTime.FeatureStartFadeUpTime;

/// <summary>
/// Does the host's part: writes a fade time to the device stand-in, reads it back, saves and loads it.
/// </summary>
internal static class Program
{
    /// <summary>
    /// The bank the fade time is written to; the tests expect every script id to list it among its
    /// used banks.
    /// </summary>
    private const UInt16 FadeTimeBank = 0xB001;

    private static int Main(string[] args)
    {
        if (args.Length != 2 && args.Length != 4)
        {
            Console.WriteLine("Usage: <script id> <fade time in ms> [<device minimum> <device maximum>]");
            return 2;
        }

        Plugin plugin = new Plugin();
        FeatureViewModel model = plugin.GetViewModel(1);
        DeviceProperties properties = new DeviceProperties();
        // With four arguments, the device limits replace the fixed range; int.Parse throws on text
        // that is not a number.
        if (args.Length == 4)
        {
            properties.MinimumAstValue = int.Parse(args[2]);
            properties.MaximumAstValue = int.Parse(args[3]);
        }
        plugin.InitializeViewModel(properties, model);

        DeviceSimulator device = new DeviceSimulator();
        NetworkNode node = new NetworkNode();
        // GetScript gives null for an id it does not know, so the check below must come before the
        // handler is wired.
        FeatureScript script = plugin.GetScript(args[0], device);
        if (script == null)
        {
            Console.WriteLine("Unknown script id: " + args[0]);
            return 1;
        }

        FeatureDataHandlerBase handler = plugin.GetDataHandler(model);
        // Subscribed before any read or write, so an error reported during them, such as a value
        // out of range, is printed.
        handler.ErrorMessage += message => Console.WriteLine("Error: " + message);
        handler.Script = script;
        handler.ReadNode = node;
        // The same node is used for reading and writing, so the read below sees the bytes the
        // write stored.
        handler.WriteNode = node;

        ((AdjustableStartupTimeViewModelData)model).AstValue.Value = int.Parse(args[1]);
        // Sends the fade time just set on Model; for 300 the bank then prints as 00-00-00-00-01-2C
        // followed by zeros, since 300 is 0x012C stored most significant byte first.
        handler.WriteConfiguration();
        Console.WriteLine("Bank 0x{0:X4}: {1}", FadeTimeBank, BitConverter.ToString(device.Bank(node, FadeTimeBank)));

        // The value read lands in TempModel; Model keeps what was set above.
        handler.ReadConfiguration();
        Console.WriteLine("Read back: {0} ms", ((AdjustableStartupTimeViewModelData)handler.TempModel).AstValue.Value);

        IFileDataHandler fileHandler = (IFileDataHandler)handler;
        // Saves Model as file data and loads it straight back; the result is a new model, or null
        // when the data is refused, and out-of-range values still load but are marked not valid.
        FeatureViewModel loaded = fileHandler.SetFeatureData(fileHandler.GetFeatureData(true), true, true);
        if (loaded != null)
        {
            Console.WriteLine("Loaded: {0} ms, {1}", ((AdjustableStartupTimeViewModelData)loaded).AstValue.Value, loaded.IsValid ? "valid" : "not valid");
        }

        return 0;
    }
}
