/*
 * Exercises CiXCtx against key containers and a CA database that are copied into a fresh temp
 * directory for each test. Tests that rewrite a container, generate keys or revoke a certificate
 * therefore leave the pki folder beside the test binaries unchanged. The constructor copies the
 * files, Dispose deletes the directory, and P maps a file name into it. Open loads a container and
 * then opens ca.db on the same context. Own reads the loaded container's own record, and Find
 * searches the database by subject key id, so a key id taken from Own feeds Find and revocation
 * requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using BelsaFen.PKI;
using Xunit;

namespace BelsaFen.Tests
{
    /// <summary>
    /// CiXCtx on the CiX509API stand-in, each test over its own copy of the stubs/pki containers and
    /// CA database (passwords in stubs/pki/README.md).
    /// </summary>
    public class CiXCtxTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes. xUnit builds a new class instance for
        /// each test, so every test gets its own directory.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "cix-" + Guid.NewGuid().ToString("N"));

        public CiXCtxTests()
        {
            Directory.CreateDirectory(_dir);
            // Copies every file from the pki folder next to the test binaries. File.Copy does not
            // overwrite, but in a fresh directory no name can repeat.
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "pki")))
                File.Copy(file, P(Path.GetFileName(file)));
        }

        /// <summary>
        /// The recursive delete also removes what tests wrote, such as new.p12, template.txt and
        /// the tokens tree.
        /// </summary>
        public void Dispose() => Directory.Delete(_dir, true);

        string P(string name) => Path.Combine(_dir, name);

        /// <summary>
        /// Both steps are asserted, so a wrong container password or a missing ca.db fails the test
        /// here rather than in a later step. The three empty strings are passed as they stand.
        /// </summary>
        CiXCtx Open(string container, string password)
        {
            var ctx = new CiXCtx();
            Assert.True(ctx.Load(P(container), password).IsSuccessful);
            Assert.True(ctx.OpenDatabase(P("ca.db"), "", "", "").IsSuccessful);
            return ctx;
        }

        static TCiXObjectRec Own(CiXCtx ctx)
        {
            // Descriptor 0 is taken as the certificate of the loaded container, and tests compare
            // its fields with database records.
            Assert.True(ctx.GetX509ObjectDescriptor(0, out var rec).IsSuccessful);
            return rec;
        }

        static TCiXObjectRec[] Find(CiXCtx ctx, string subjectKeyId)
        {
            // New with OF_SUBJECT_KEY_ID marks the field the filter uses. The object class is set
            // as well, so only certificates match.
            var filter = TCiXObjectRec.New(UsedField.OF_SUBJECT_KEY_ID);
            filter.SubjectKeyID = subjectKeyId;
            filter.ObjectClass = CiXObjClass.ocCertificates;
            Assert.True(ctx.EnumDBX509Objects(filter, out var recs).IsSuccessful);
            return recs;
        }

        [Fact]
        public void DatabaseSearchFindsTheRecordByKeyId()
        {
            using (var ctx = Open("operator.p12", "operator-pwd"))
            {
                var own = Own(ctx);
                // Lower-casing the key id checks that the search ignores letter case. Exactly one
                // record must come back, and its e-mail, passport number, profile, status and
                // serial number must match.
                var rec = Assert.Single(Find(ctx, own.SubjectKeyID.ToLowerInvariant()));
                Assert.Equal(("operator@crm.example", "AB123456", CixProfile.CiX_PF_OPR, TCiXObjectRec.TCiXCertStatus.items_cert_state_valid, own.SerialNumber),
                             (rec.SubjectEMail, rec.PSPNumber, rec.ObjectPofileID, rec.Status, rec.SerialNumber));
                // A key id that matches nothing still succeeds and returns an empty array, not a
                // failure.
                Assert.Empty(Find(ctx, "00"));
                // Opening a database file that does not exist reports failure rather than creating
                // the file.
                Assert.False(ctx.OpenDatabase(P("absent.db"), "", "", "").IsSuccessful);
            }
        }

        [Theory]
        [InlineData("operator-pwd", true)]
        [InlineData("wrong", false)]
        public void ContainerLoadsOnlyWithItsPassword(string password, bool loads)
        {
            // A wrong password shows up as an unsuccessful result, not an exception.
            using (var ctx = new CiXCtx())
                Assert.Equal(loads, ctx.Load(P("operator.p12"), password).IsSuccessful);
        }

        [Fact]
        public void NewContainerPasswordReplacesTheOld()
        {
            using (var ctx = new CiXCtx())
            {
                Assert.True(ctx.Load(P("operator.p12"), "operator-pwd").IsSuccessful);
                // SetNewPassword rewrites the loaded container file in place. The second context
                // then proves that the old password no longer opens it.
                Assert.True(ctx.SetNewPassword("new-pwd").IsSuccessful);
            }
            using (var ctx = new CiXCtx())
            {
                Assert.False(ctx.Load(P("operator.p12"), "operator-pwd").IsSuccessful);
                Assert.True(ctx.Load(P("operator.p12"), "new-pwd").IsSuccessful);
            }
            // the rewritten container stays readable where the client's crypto reads it
            Assert.True(new X509Certificate2(P("operator.p12"), "new-pwd").HasPrivateKey);
        }

        [Fact]
        public void GeneratedKeysLoadFromTheNewContainer()
        {
            // The template holds KEY=VALUE lines. Its organization name later appears in the
            // rendered subject ahead of the common name and passport number taken from param.
            File.WriteAllText(P("template.txt"), "COUNTRY_NAME=UA\nORGANIZATION_NAME=ЦСК\n");
            using (var template = new CiXP12Template(P("template.txt")))
            using (var ctx = new CiXCtx())
            {
                var param = new Dictionary<ReqParam, string> { [ReqParam.COMMON_NAME] = "Мельник Ігор", [ReqParam.MAIL] = "new@crm.example", [ReqParam.PASSPORT] = "КН777888" };
                // The final 0 is passed as it stands. The context is disposed before the new file
                // is loaded in a separate context.
                Assert.True(ctx.GenerateKeys(template, CixProfile.CiX_PF_OPR, param, P("new.p12"), "new-pwd", 0).IsSuccessful);
            }
            using (var ctx = new CiXCtx())
            {
                Assert.True(ctx.Load(P("new.p12"), "new-pwd").IsSuccessful);
                var rec = Own(ctx);
                Assert.Equal(("new@crm.example", "КН777888", CixProfile.CiX_PF_OPR), (rec.SubjectEMail, rec.PSPNumber, rec.ObjectPofileID));
                Assert.True(ctx.GetX509ObjectView(0, out var html, false).IsSuccessful);
                // The view rendered with false is expected to list the subject in the order O, CN,
                // serialNumber.
                Assert.Contains("O = ЦСК, CN = Мельник Ігор, serialNumber = КН777888", html);
            }
        }

        [Fact]
        public void OnlyAnAdministratorsRevocationChangesTheDatabase()
        {
            using (var op = Open("operator.p12", "operator-pwd"))
            using (var sup = Open("supervisor.p12", "supervisor-pwd"))
            {
                // The operator's own record is the target of both the refused request and the
                // accepted one.
                var rec = Own(op);
                Assert.False(op.IsHasRightToRevoke);
                Assert.False(op.ProduceRevokeRequest(CixRevokeReason.CiX_REVOKED_STATUS_KEYCOMPROMISE, DateTime.Now, DateTime.Now, rec).IsSuccessful);
                Assert.True(sup.IsHasRightToRevoke);
                Assert.True(sup.ProduceRevokeRequest(CixRevokeReason.CiX_REVOKED_STATUS_KEYCOMPROMISE, DateTime.Now, DateTime.Now, rec).IsSuccessful);
                // The database is read back through op after sup's request and shows the record as
                // revoked, so both contexts see the same ca.db.
                Assert.Equal(TCiXObjectRec.TCiXCertStatus.items_cert_state_revoked, Assert.Single(Find(op, rec.SubjectKeyID)).Status);
            }
        }

        [Fact]
        public void ObjectViewsShowTheSubject()
        {
            using (var ctx = Open("operator.p12", "operator-pwd"))
            using (var sup = Open("supervisor.p12", "supervisor-pwd"))
            {
                Assert.True(ctx.GetX509ObjectView(0, out var html, false).IsSuccessful);
                Assert.Contains("Петренко Оксана", html);
                // GetX509ObjectBufView renders a record found in the database rather than one from
                // the loaded container. Here the supervisor's certificate is looked up by key id
                // through the operator's context.
                Assert.True(ctx.GetX509ObjectBufView(Find(ctx, Own(sup).SubjectKeyID)[0], out html, true).IsSuccessful);
                Assert.Contains("Коваленко Андрій", html);
            }
        }

        [Fact]
        public void TokensAreListedAndCleaned()
        {
            // Tokens are directories under the CIX_TOKENS path. T1 gets a pin file and a key file,
            // while T2 stays empty.
            Directory.CreateDirectory(P("tokens/T1"));
            Directory.CreateDirectory(P("tokens/T2"));
            File.WriteAllText(P("tokens/T1/pin"), "1111");
            File.WriteAllText(P("tokens/T1/key.p12"), "key");
            // The variable is set for the whole process and points into this test's temp
            // directory.
            Environment.SetEnvironmentVariable("CIX_TOKENS", P("tokens"));

            Assert.True(CiXCtx.ListTokens(TokenEnumMode.All, out var all).IsSuccessful);
            // ActiveOnly yields only T1, the token with content. The All list is sorted before
            // comparing because directory order is not fixed.
            CiXCtx.ListTokens(TokenEnumMode.ActiveOnly, out var active);
            Assert.Equal(new[] { "T1", "T2" }, all.OrderBy(t => t));
            Assert.Equal(new[] { "T1" }, active);
            Assert.True(CiXCtx.TokenAlreadyHasKeys("T1", "1111"));
            // A wrong PIN throws CiXException instead of returning a failed result. The right PIN
            // then clears the storage, so TokenAlreadyHasKeys turns false.
            Assert.Throws<CiXException>(() => CiXCtx.TokenCleanStorage("T1", "0000"));
            CiXCtx.TokenCleanStorage("T1", "1111");
            Assert.False(CiXCtx.TokenAlreadyHasKeys("T1", "1111"));
        }
    }
}
