using System;
using System.Linq;
using System.Runtime.InteropServices;
using SmartRecoveryEngine;
using SmartRecoveryNet;
using SmartRecoveryNet.Exceptions;
using SmartRecoveryNet.V11;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartRecoveryNet.Tests
{
    public class SmartRecoveryNetTests
    {
        private static SmartRecovery11Net Engine(int maxCount = 4, string password = "")
        {
            EngineStore.Reset(maxCount, password);
            return SmartRecovery11Net.Instance;
        }

        private static string[] Names(string sortby) =>
            SmartRecovery11Net.Instance.GetSnapListRecoveryPoint(sortby).Select(p => p.name).ToArray();

        [Fact]
        public void FullStoreFreesOldestUnlockedPointAndListsInOrder()
        {
            var sr = Engine(maxCount: 4);
            sr.TakeSnapshotEx("a", "", bLock: true);
            sr.TakeSnapshotEx("b", "");
            sr.TakeSnapshotEx("c", "");
            sr.TakeSnapshotEx("d", "");   // full: "b" is the oldest point neither locked nor root

            Assert.Equal(new[] { "First Setup", "a", "c", "d" }, Names("asctime"));
            Assert.Equal(new[] { "d", "c", "a", "First Setup" }, Names("desctime"));
            Assert.Equal("d", sr.GetLatestRecoveryPoint().name);
            Assert.True(sr.GetBaselineRecoveryPoint().isroot);
        }

        [Fact]
        public void FullStoreWithEveryPointLockedRefusesToSave()
        {
            var sr = Engine(maxCount: 2);
            sr.TakeSnapshotEx("a", "", bLock: true);
            Assert.Throws<Exception>(() => sr.TakeSnapshotEx("b", ""));
            Assert.Throws<NotSupportedException>(() => Engine(maxCount: 1).TakeSnapshotEx("b", ""));
        }

        [Fact]
        public void RestoreAndRemove()
        {
            var sr = Engine();
            sr.TakeSnapshotEx("a", "");
            sr.TakeSnapshotEx("b", "");
            Assert.Equal("b", sr.GetCurrentRecoveryPoint().name);

            sr.Restore("a", false);
            Assert.Equal("a", sr.GetCurrentRecoveryPoint().name);

            sr.Uninstall("b", false);
            Assert.Equal(new[] { "First Setup", "a" }, Names(null));
            Assert.Throws<RefetNetExceptionSnapshotNotFound>(() => sr.Restore("b", false));
        }

        [Fact]
        public void PasswordCheck()
        {
            var sr = Engine(password: "secret");
            Assert.True(sr.CheckPassword("secret"));
            Assert.False(sr.CheckPassword("guess"));
            Assert.Throws<RefetNetExceptionLoginFailed>(() => sr.Login("guess"));
            Assert.Throws<RefetNetExceptionWrongPassword>(() => sr.ChangePassword("guess", "new"));
        }

        [Fact]
        public void RegisterInfoFromTrialCountdown()
        {
            var sr = Engine();
            EngineStore.TrialEnd = DateTime.Now.AddDays(5).AddHours(3);
            RegisterInfo info = sr.GetRegisterInfo();
            Assert.Equal(RegisterInfo.State.trial, info.state);
            Assert.Equal(6, info.remainDays);   // partial days round up

            EngineStore.TrialEnd = DateTime.Now.AddHours(-1);
            info = sr.GetRegisterInfo();
            Assert.Equal(RegisterInfo.State.expired, info.state);
            Assert.Equal(-1, info.remainDays);
        }

        [Fact]
        public void ProductTypeByMaxCount()
        {
            Assert.Equal(SmartRecovery11Net.ProductType.Lte, Engine(maxCount: 1).GetProductType());
            Assert.Equal(SmartRecovery11Net.ProductType.Edu, Engine(maxCount: 2).GetProductType());
            Assert.Equal(SmartRecovery11Net.ProductType.Pro, Engine(maxCount: 5).GetProductType());
        }

        [Fact]
        public void ActivationRefusedByLicenceServer()
        {
            Engine();
            using (var server = new LicenceServerStandIn())
            {
                ActivationResult result = RadixActivation.Activate("AAAA-BBBB-CCCC", server.Url);

                Assert.False(result.Success);
                Assert.Equal(LicenceServerStandIn.ErrorCode, result.ErrorCode);
                Assert.Equal("E-103", RadixActivation.ErrorSupportCode(result.ErrorCode));
                Assert.Equal(LicenceServerStandIn.ErrorMessage, RadixActivation.ErrorMessageText(result.ErrorCode, result.Message));
                Assert.Single(server.Requests);
                Assert.StartsWith("/activate ", server.Requests[0]);
                Assert.Contains("AAAA-BBBB-CCCC", server.Requests[0]);
            }
        }

        [Fact]
        public void ActivationWithServerUnreachableIsNetworkError()
        {
            Engine();
            ActivationResult result = RadixActivation.Activate("AAAA-BBBB-CCCC", "http://127.0.0.1:" + LicenceServerStandIn.FreePort() + "/");
            Assert.False(result.Success);
            Assert.Equal("E-101", RadixActivation.ErrorSupportCode(result.ErrorCode));
            Assert.Equal("Cannot reach the license server", RadixActivation.ErrorMessageText(result.ErrorCode, result.Message));
        }

        [Fact]
        public void EngineRegistrationRefusedIsClassified()
        {
            var ex = Assert.ThrowsAny<RefetNetExceptionRegistration>(() => Engine().Register("AAAABBBBCCCC"));
            string code = RadixActivation.ClassifyVendorError(ex);
            Assert.Equal("AS_CANT_CONNECT", code);
            Assert.Equal("E-201", RadixActivation.ErrorSupportCode(code));
        }

        [Fact]
        public void EngineErrorMappedToText()
        {
            var sr = Engine();
            sr.TakeSnapshotEx("kept", "", bLock: true);
            var cex = Assert.Throws<COMException>(() => sr.Uninstall("kept", false));
            Assert.Equal("Recovery point is locked.", RefetErrorsDictionary.GetRefetErrorString(cex));
            Assert.StartsWith("Error not recognized[", RefetErrorsDictionary.GetRefetErrorString(new COMException("x", unchecked((int)0x80047777))));
        }

        [Fact]
        public void LegacyEngineSnapshotRestoreAndTrialDays()
        {
            EngineStore.Reset(maxCount: 4, password: "pw");
            EngineStore.TrialEnd = DateTime.Now.AddDays(12).AddHours(-1);
            RefetNet legacy = RefetNet.Instance;

            legacy.TakeSnapshotEx("a", "first", bLock: true);
            legacy.TakeSnapshotEx("b", "second");
            Assert.Equal(RefetNet.ProductType.Pro, legacy.GetProductType());
            Assert.Equal(1, legacy.GetSnapshotKeyByName("a"));

            legacy.Restore("a", false);
            Assert.Equal(1, legacy.GetCurrentSnapshotKey());
            Assert.Throws<RefetNetExceptionSnapshotNotFound>(() => legacy.Restore("zz", false));
            Assert.Throws<RefetNetExceptionWrongPassword>(() => legacy.Login("guess"));
            Assert.Equal(12, legacy.GetTrialRemainDays());
        }

        [Fact]
        public void LegacyUpdateBaselineFallsBackToActiName()
        {
            EngineStore.Reset();
            RefetNet legacy = RefetNet.Instance;
            legacy.TakeSnapshotEx("a", "");
            legacy.RenameSnapshotName(0, "First Setup-Acti");

            legacy.UpdateBaseline(false);
            Assert.Equal(0, legacy.GetCurrentSnapshotKey());
        }
    }
}
