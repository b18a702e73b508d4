// Plain stand-in for the sample-lib mod and its contract.
using Kiln;

namespace SampleLib.Api;

public interface IGreeter
{
    string Greet(string name);
}

public static class Greeters
{
    public static List<IGreeter> All { get; } = new();
}

public record EchoRequest(string Text, int Number);

public sealed class SampleLibMod : Mod, IGreeter
{
    public override void OnLoad()
    {
        Greeters.All.Add(this);
        Context.Messages.On("echo", m => Mods.Send(m.Sender, "echo-reply", m.Payload));
    }

    public string Greet(string name) => $"hello, {name}";
}
