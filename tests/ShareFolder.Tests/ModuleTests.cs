/*
 * Checks Module1's start-up and unload bookkeeping. A fresh AppDomain runs the real start and
 * unload, while the other tests set Module1's static fields directly and call its members. Each
 * instance snapshots those fields when it is created, and Dispose writes them back, so the state
 * left by the run's single start stays in place. The assembly attribute below runs tests one at a
 * time because they all share these statics and the process environment.
 */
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
        /// <summary>
        /// Read when xUnit creates the instance, before the test body changes anything.
        /// </summary>
        private readonly int uninitialized = Module1.Uninitialized, initialized = Module1.Initialized, allDomainsCount = Module1.AllDomainsCount;
        private readonly bool initializedPerProcess = Module1.InitializedPerProcess, initializedNative = Module1.InitializedNative;
        private readonly Module1.__enative_startup_state state = Module1.__native_startup_state;

        public void Dispose()
        {
            Module1.Uninitialized = uninitialized;
            Module1.Initialized = initialized;
            Module1.AllDomainsCount = allDomainsCount;
            Module1.InitializedPerProcess = initializedPerProcess;
            Module1.InitializedNative = initializedNative;
            Module1.__native_startup_state = state;
            // The reasons are reset to uint.MaxValue rather than restored; that pair is the first
            // row of the reasons theory, which expects it to count as safe.
            Module1.__native_dllmain_reason = Module1.__native_vcclrit_reason = uint.MaxValue;
        }

        [Fact]
        public void StartInitializesTheModuleAndDomainUnloadTearsItDown()
        {
            // The new domain copies the current setup so it can load this assembly; its first use
            // of Module1 starts the module there.
            AppDomain domain = AppDomain.CreateDomain("module", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(StartAndWatchUnload);
            AppDomain.Unload(domain);
            // The handler ran in the dying domain, but environment variables are process-wide, so
            // its text is read here. After start it expects 1, 1 and both flags set; after unload
            // it expects Uninitialized 1, count 0 and both flags cleared.
            Assert.Equal("started 1 1 True, unloaded 1 0 False", Environment.GetEnvironmentVariable("MODULE_TEST"));
        }

        // Runs in the new domain: the first use of Module1 there runs its start; the handler added
        // after it runs after the module's own at unload.
        private static void StartAndWatchUnload()
        {
            string started = $"started {Module1.Initialized} {Module1.AllDomainsCount} {Module1.InitializedPerProcess && Module1.InitializedNative}";
            AppDomain.CurrentDomain.DomainUnload += (source, arguments) =>
                Environment.SetEnvironmentVariable("MODULE_TEST", $"{started}, unloaded {Module1.Uninitialized} {Module1.AllDomainsCount} {Module1.InitializedPerProcess || Module1.InitializedNative}");
        }

        [Fact]
        public void UnloadRunsOnlyWhileInitializedAndOnlyOnceUntilReopened()
        {
            // With Initialized 0 the unload must do nothing, so the count stays at 2.
            Module1.AllDomainsCount = 2;
            Module1.Initialized = 0;
            Module1.DomainUnload(null, EventArgs.Empty);
            Assert.Equal(2, Module1.AllDomainsCount);

            Module1.Initialized = 1;
            // After one reset, two unloads lower the count only once, from 2 to 1.
            Module1.ResetUninitialized();
            Module1.DomainUnload(null, EventArgs.Empty);
            Module1.DomainUnload(null, EventArgs.Empty);
            Assert.Equal(1, Module1.AllDomainsCount);
            Assert.True(Module1.InitializedPerProcess, "the teardown waits for the last domain");

            // Another reset lets the last unload run, which brings the count to 0 and clears the
            // per-process flag.
            Module1.ResetUninitialized();
            Module1.DomainUnload(null, EventArgs.Empty);
            Assert.Equal(0, Module1.AllDomainsCount);
            Assert.False(Module1.InitializedPerProcess);
        }

        [Fact]
        public void FailedStartKeepsTheDomainCount()
        {
            CrtImplementationDetails.LanguageSupport languageSupport = default;
            CrtImplementationDetails.LanguageSupport* e = &languageSupport;
            Module1.AllDomainsCount = 2;
            // Cleanup on a zeroed record lowers the count from 2 to 1.
            Module1.Cleanup(e, null);
            Assert.Equal(1, Module1.AllDomainsCount);
            Assert.True(Module1.InitializedPerProcess, "the teardown waits for the last domain");

            // With no handle in its slot, the start fails before it counts the domain.
            Assert.Throws<InvalidOperationException>(() => Module1.Initialize(e));
            Assert.Equal(1, Module1.AllDomainsCount);
        }

        [Theory]
        [InlineData(uint.MaxValue, uint.MaxValue, true)]
        [InlineData(1u, uint.MaxValue, false)]
        [InlineData(2u, uint.MaxValue, true)]
        [InlineData(1u, 0u, true)]
        public void ReasonsAreRecordedUnlessOnlyTheDllMainReasonIsSet(uint dllmain, uint vcclrit, bool expected)
        {
            // By these rows, only dllmain 1 with vcclrit uint.MaxValue is unsafe; dllmain 2 alone,
            // and dllmain 1 with vcclrit 0, count as safe.
            Module1.__native_dllmain_reason = dllmain;
            Module1.__native_vcclrit_reason = vcclrit;
            Assert.Equal(expected, Module1.IsSafeForManagedCode());
        }

        [Theory]
        [InlineData(false, true, false, true)]
        [InlineData(true, false, true, true)]
        [InlineData(true, false, false, false)]
        [InlineData(true, true, true, false)]
        public void InitializationIsNeededUntilBothPartsAreDone(bool perProcess, bool native, bool uninitialized, bool expected)
        {
            // By these rows, initialization is needed while the per-process part is not done, or
            // while the native part is not done and the state is still uninitialized. Both flags
            // set gives false even in the uninitialized state.
            Module1.InitializedPerProcess = perProcess;
            Module1.InitializedNative = native;
            Module1.__native_startup_state = uninitialized ? Module1.__enative_startup_state.__uninitialized : Module1.__enative_startup_state.__initialized;
            Assert.Equal(expected, Module1.NeedsInitialization());
        }

        [Fact]
        public void HandleSlotsHoldOneHandleUntilFreed()
        {
            CrtImplementationDetails.LanguageSupport languageSupport = default;
            CrtImplementationDetails.LanguageSupport* e = &languageSupport;
            // InitLanguageSupport must put a nonzero handle in errorMessage; freeing it resets the
            // field to 0, and a second free throws.
            Module1.InitLanguageSupport(e);
            Assert.NotEqual(0, languageSupport.errorMessage);
            Module1.FreeLanguageSupport(e);
            Assert.Equal(0, languageSupport.errorMessage);
            Assert.Throws<InvalidOperationException>(() => Module1.FreeLanguageSupport(e));

            // An empty slot gives null. After InitObjectRoot the slot holds a GCHandle to value,
            // which the test frees itself.
            CrtImplementationDetails.ObjectRoot slot = default;
            Assert.Null(Module1.GetObjectRootHandle(&slot));
            object value = new object();
            Module1.InitObjectRoot(&slot, value);
            GCHandle handle = (GCHandle)Module1.GetObjectRootHandle(&slot);
            Assert.Same(value, handle.Target);
            handle.Free();
        }
    }
}
