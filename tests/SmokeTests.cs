using Xunit;
namespace Tests { public class SmokeTests { [Fact] public void UnknownCommand() { int rc; var o = StartRunner.Run(out rc, "nope"); Assert.Equal(2, rc); Assert.Contains("unknown command", o); } } }
