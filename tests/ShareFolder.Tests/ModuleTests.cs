using System;
using System.Runtime.InteropServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShareFolder.Tests
{
    /// <summary>
    /// The module's start and unload, and the rules they rest on. The module start has run once
    /// for the whole test run; each test puts back the state it changes.
    /// </summary>
    public sealed unsafe class ModuleTests : IDisposable
    {
        private readonly int dm = Module1.dm, dp = Module1.dp, dv = Module1.dv;
        private readonly bool dr = Module1.dr, du = Module1.du;
        private readonly Module1.__enative_startup_state state = Module1.__native_startup_state;

        public void Dispose()
        {
            Module1.dm = dm;
            Module1.dp = dp;
            Module1.dv = dv;
            Module1.dr = dr;
            Module1.du = du;
            Module1.__native_startup_state = state;
            Module1.__native_dllmain_reason = Module1.__native_vcclrit_reason = uint.MaxValue;
        }

        [Fact]
        public void StartInitializesTheModuleAndDomainUnloadTearsItDown()
        {
            AppDomain domain = AppDomain.CreateDomain("module", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(StartAndWatchUnload);
            AppDomain.Unload(domain);
            Assert.Equal("started 1 1 True, unloaded 1 0 False", Environment.GetEnvironmentVariable("MODULE_TEST"));
        }

        // Runs in the new domain: the first use of Module1 there runs its start; the handler added
        // after it runs after the module's own at unload.
        private static void StartAndWatchUnload()
        {
            string started = $"started {Module1.dp} {Module1.dv} {Module1.dr && Module1.du}";
            AppDomain.CurrentDomain.DomainUnload += (source, arguments) =>
                Environment.SetEnvironmentVariable("MODULE_TEST", $"{started}, unloaded {Module1.dm} {Module1.dv} {Module1.dr || Module1.du}");
        }

        [Fact]
        public void UnloadRunsOnlyWhileInitializedAndOnlyOnceUntilReopened()
        {
            Module1.dv = 2;
            Module1.dp = 0;
            Module1.hx(null, EventArgs.Empty);
            Assert.Equal(2, Module1.dv);

            Module1.dp = 1;
            Module1.hh();
            Module1.hx(null, EventArgs.Empty);
            Module1.hx(null, EventArgs.Empty);
            Assert.Equal(1, Module1.dv);
            Assert.True(Module1.dr, "the teardown waits for the last domain");

            Module1.hh();
            Module1.hx(null, EventArgs.Empty);
            Assert.Equal(0, Module1.dv);
            Assert.False(Module1.dr);
        }

        [Fact]
        public void FailedStartKeepsTheDomainCount()
        {
            b.LanguageSupport languageSupport = default;
            b.LanguageSupport* e = &languageSupport;
            Module1.dv = 2;
            Module1.hy(e, null);
            Assert.Equal(1, Module1.dv);
            Assert.True(Module1.dr, "the teardown waits for the last domain");

            // With no handle in its slot, the start fails before it counts the domain.
            Assert.Throws<InvalidOperationException>(() => Module1.hz(e));
            Assert.Equal(1, Module1.dv);
        }

        [Theory]
        [InlineData(uint.MaxValue, uint.MaxValue, true)]
        [InlineData(1u, uint.MaxValue, false)]
        [InlineData(2u, uint.MaxValue, true)]
        [InlineData(1u, 0u, true)]
        public void ReasonsAreRecordedUnlessOnlyTheDllMainReasonIsSet(uint dllmain, uint vcclrit, bool expected)
        {
            Module1.__native_dllmain_reason = dllmain;
            Module1.__native_vcclrit_reason = vcclrit;
            Assert.Equal(expected, Module1.gz());
        }

        [Theory]
        [InlineData(false, true, false, true)]
        [InlineData(true, false, true, true)]
        [InlineData(true, false, false, false)]
        [InlineData(true, true, true, false)]
        public void InitializationIsNeededUntilBothPartsAreDone(bool perProcess, bool native, bool uninitialized, bool expected)
        {
            Module1.dr = perProcess;
            Module1.du = native;
            Module1.__native_startup_state = uninitialized ? Module1.__enative_startup_state.__uninitialized : Module1.__enative_startup_state.__initialized;
            Assert.Equal(expected, Module1.hd());
        }

        [Fact]
        public void HandleSlotsHoldOneHandleUntilFreed()
        {
            b.LanguageSupport languageSupport = default;
            b.LanguageSupport* e = &languageSupport;
            Module1.ia(e);
            Assert.NotEqual(0, languageSupport.errorMessage);
            Module1.ib(e);
            Assert.Equal(0, languageSupport.errorMessage);
            Assert.Throws<InvalidOperationException>(() => Module1.ib(e));

            b.at slot = default;
            Assert.Null(Module1.iv(&slot));
            object value = new object();
            Module1.ir(&slot, value);
            GCHandle handle = (GCHandle)Module1.iv(&slot);
            Assert.Same(value, handle.Target);
            handle.Free();
        }
    }
}
