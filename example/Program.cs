// The loader's part.
using Kiln;
using SampleConsumer;
using SampleLib.Api;

Loader.Load("sample-lib", "1.0.0", new SampleLibMod());
Loader.Load("sample-consumer", "1.0.0", new ConsumerMod());
// Only sample-consumer is unloaded here, so sample-lib stays loaded.
Loader.Unload("sample-consumer");
