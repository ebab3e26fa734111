/*
 * Runs issue, read and revoke of tokens end to end through TestHost and checks their results by
 * the files the host keeps under its adapter directory and by lines in its output. A test adds SNS
 * profiles, plugs a token with an id and a type number, then calls the host. Issue writes a token
 * file and an assignment file under the user's id, and revoke deletes both. Read returns one
 * object per profile when the token file exists. Adapter errors come back as Fail lines carrying
 * the adapter's code.
 */
using System.IO;
using Aladdin.EAP.Admin.Interfaces.Entities.EMS;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Issue, read and revoke of tokens through EapHost, the connector, the console handlers and the
    /// adapter stand-in.
    /// </summary>
    public class TokenTests
    {
        [Fact]
        public void IssueAssignsTheTokenAndWritesTheSnsFile()
        {
            using (var t = new TestHost())
            {
                t.AddSnsProfile("P1", "Username=admin PasswordInside=true");
                // The type number given here is what later shows up in the assignment file and in
                // the read object's TokenType.
                t.Plug("T1", 5);

                Assert.True(t.Host.Issue("T1", "S-1-5-21-7", "Ivan Petrov"));

                Assert.True(File.Exists(t.AdapterFile("tokens", "T1.sn")));
                // The assignment file sits under users, then the user id, then the token id; its
                // text starts with the plugged type number 5.
                Assert.Equal("5 1", File.ReadAllText(t.AdapterFile("users", "S-1-5-21-7", "T1")).Trim());
                Assert.Contains("CreateExternal: Success SNS: пользователю 'Ivan Petrov' присвоен токен 'T1'", t.Output);
                // The issue flow also asks for the issued object's info, which appears in the
                // output as this line.
                Assert.Contains("GetIssuedObjectInfo: T1", t.Output);
            }
        }

        [Fact]
        public void ReadGivesAnObjectWithTheTokenTypeAndNoMatchingProfile()
        {
            using (var t = new TestHost())
            {
                t.AddSnsProfile("P1");
                t.AddSnsProfile("P2");
                t.Plug("T2", 7);
                // An empty file is enough: read only needs the token's file to exist.
                File.WriteAllText(t.AdapterFile("tokens", "T2.sn"), "");

                TokenObject[] objects = t.Host.Read("T2");

                // one read command a profile, each finds the file
                Assert.Equal(2, objects.Length);
                var read = Assert.IsType<UserDefinedObject>(objects[0]);
                Assert.Equal("7", read.DynamicProperties["TokenType"]);
                Assert.Equal("T2", read.ExternalId);
                // No profile matches the read object, so the host logs none instead of picking
                // one.
                Assert.Contains("GetMatchingProfile: none", t.Output);
                // The second profile's failure is logged with the connector's refusal message, and
                // the read still returns its object.
                Assert.Contains("  profile 2: Коннектор не поддерживает взятие объектов под управление", t.Output);
            }
        }

        [Fact]
        public void ReadOfATokenWithoutTheSnsFileGivesNoObject()
        {
            using (var t = new TestHost())
            {
                t.AddSnsProfile("P1");
                t.Plug("T3", 5);

                // With no token file, read gives an empty array rather than an error.
                Assert.Empty(t.Host.Read("T3"));
            }
        }

        [Fact]
        public void RevokeDeletesTheFileAndTheAssignment()
        {
            using (var t = new TestHost())
            {
                t.AddSnsProfile("P1");
                t.Plug("T4", 5);
                t.Host.Issue("T4", "S-1-5-21-8", "Petr");

                Assert.True(t.Host.Revoke("T4"));

                Assert.False(File.Exists(t.AdapterFile("tokens", "T4.sn")));
                Assert.False(File.Exists(t.AdapterFile("users", "S-1-5-21-8", "T4")));
                // The revoke flow checks IsRevoked before acting and logs it again as its final
                // step.
                Assert.Contains("IsRevoked: False", t.Output);
                Assert.Contains("Delete: Success Файл SNS удален с КН", t.Output);
                Assert.Contains("RevokeExternal: Success SNS: у пользователя 'Petr' удален токен 'T4'", t.Output);
                // EndsWith ties the last logged line to the final IsRevoked check, showing nothing
                // ran after it.
                Assert.EndsWith("IsRevoked: True", t.Output.Trim());
            }
        }

        [Fact]
        public void AnAssignmentRemovedOutsideTheServerShowsAsRevokedAndItsRemovalFails()
        {
            using (var t = new TestHost())
            {
                t.AddSnsProfile("P1");
                t.Plug("T5", 5);
                t.Host.Issue("T5", "S-1-5-21-9", "Anna");
                // Deleting only the assignment file makes the token look revoked to the host while
                // the token file is still there.
                File.Delete(t.AdapterFile("users", "S-1-5-21-9", "T5"));

                // Revoke reports false because removing the missing assignment fails with the
                // adapter's code.
                Assert.False(t.Host.Revoke("T5"));

                Assert.Contains("IsRevoked: True", t.Output);
                Assert.Matches("RevokeExternal: Fail .*error '2'", t.Output);
            }
        }

        [Fact]
        public void AdapterFailuresComeBackAsFailWithTheAdapterCode()
        {
            using (var t = new TestHost())
            {
                t.AddSnsProfile("P1");

                // the token is not plugged in: GetTokenTypeCommand and EnumTokenFilesCommand fail on the console
                Assert.False(t.Host.Issue("T6", "S-1-5-21-10", "Oleg"));
                Assert.Empty(t.Host.Read("T6"));

                Assert.Matches("PreCreate: Fail .*error '2'", t.Output);
                Assert.Matches("ReadToken EnumTokenFilesCommand profile 1: Fail .*error '2'", t.Output);
                // The users directory is never created, so a failed issue leaves no partial
                // assignment behind.
                Assert.False(Directory.Exists(t.AdapterFile("users")));
            }
        }

        [Fact]
        public void IssueRefusesAUserWithTwoSnsProfiles()
        {
            using (var t = new TestHost())
            {
                t.AddSnsProfile("P1");
                t.AddSnsProfile("P2");
                t.Plug("T7", 5);

                // Profile validation runs before any adapter step, so a refused user gets no token
                // file.
                Assert.False(t.Host.Issue("T7", "S-1-5-21-11", "Ivan"));

                Assert.Contains("IsValidProfiles: False У пользователя должен быть только один профиль SNS", t.Output);
                Assert.False(File.Exists(t.AdapterFile("tokens", "T7.sn")));
            }
        }
    }
}
