// Plain stand-in for the Kiln mod loader.
namespace Kiln;

public enum ModState { Unloaded, Loaded }

public record Message(string Sender, object Payload)
{
    public T PayloadAs<T>() => (T)Payload;
}

public sealed class Messages : Dictionary<string, Action<Message>>
{
    public void On(string name, Action<Message> handler) => this[name] = handler;
}

public record ModContext(Messages Messages);

public static class Log
{
    public static void Info(string line) => Console.WriteLine(line);
}

public sealed class Mods(string sender)
{
    public Mod? Get(string id) => Loader.Mods.GetValueOrDefault(id);
    public bool IsLoaded(string id) => Get(id)?.State == ModState.Loaded;

    public bool Send(string to, string name, object payload)
    {
        if (Get(to)?.Context.Messages.GetValueOrDefault(name) is not { } handler) return false;
        handler(new Message(sender, payload));
        return true;
    }
}

public abstract class Mod
{
    public string Version { get; internal set; } = "";
    public ModState State { get; internal set; }
    public ModContext Context { get; } = new(new());
    public Mods Mods { get; internal set; } = new("");

    public abstract void OnLoad();
    public virtual void OnUnload() { }
}

public static class Loader
{
    internal static readonly Dictionary<string, Mod> Mods = new();

    public static void Load(string id, string version, Mod mod)
    {
        (mod.Version, mod.Mods, Mods[id]) = (version, new(id), mod);
        mod.OnLoad();
        mod.State = ModState.Loaded;
    }

    public static void Unload(string id)
    {
        Mods[id].OnUnload();
        Mods[id].State = ModState.Unloaded;
    }
}
