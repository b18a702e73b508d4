using Kiln;
using SampleLib.Api;
using System.Linq;
using System.Runtime.Loader;

namespace SampleConsumer;

/// <summary>
/// Second sample mod: depends on <c>sample-lib</c> and proves two things. First, two mods referencing the same
/// contract assembly really do share one type (the loader's contract-assembly sharing) — <c>Greeters.All</c>
/// returns instances that <paramref name="IGreeter"/> and the contract assembly agree on. Second, the own-contract
/// channel: an IMC message carrying a <paramref name="EchoRequest"/> round-trips both ways.
/// </summary>
public sealed class ConsumerMod : Mod
{
    public override void OnLoad()
    {
        // Uses only the first greeter; with none registered the log says "no greeter".
        var greeter = Greeters.All.FirstOrDefault();
        // Null when the assembly has no load context; the log then shows an empty name.
        var hostName = AssemblyLoadContext.GetLoadContext(typeof(IGreeter).Assembly)?.Name; // which host the type resolves against
        var lib = Mods.Get("sample-lib");
        Log.Info($"sample-consumer: \"{greeter?.Greet("sample-consumer") ?? "no greeter"}\"; IGreeter type from {hostName}; " +
                 $"sample-lib {lib?.Version} {lib?.State}; optional sample-absent loaded: {Mods.IsLoaded("sample-absent")}");

        // The reply handler is registered before the send, so a reply delivered during the send
        // call is still caught. The "same type" check is true only if both mods resolve
        // EchoRequest to one shared type.
        Context.Messages.On("echo-reply", m => Log.Info($"sample-consumer: IMC reply from {m.Sender}: {m.PayloadAs<EchoRequest>()} (same type: {m.Payload is EchoRequest})"));
        var sent = Mods.Send("sample-lib", "echo", new EchoRequest("hello over IMC", 42));
        Log.Info($"sample-consumer: IMC echo sent to sample-lib: {sent}");
    }

    public override void OnUnload() => Log.Info("sample-consumer unloading");
}
