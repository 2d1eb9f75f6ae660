/*
 * Checks that Hostkey.GenerateKey writes a password-protected .ppk and a matching .pub that
 * external tools read. Run starts a tool and returns its exit code and trimmed standard output.
 * The test converts the .pub with ssh-keygen and the .ppk with puttygen, and compares the key
 * data. It then shows that only the right passphrase opens the private part and that the private
 * key yields the same public key.
 */
using System.Diagnostics;
using System.IO;
using WelvoNor;
using Xunit;

namespace Backend.Tests.BribeNex
{
    public class HostkeyTests
    {
        /// <summary>
        /// Standard output is read to the end before WaitForExit, so a tool that fills the pipe
        /// cannot block while the test waits for it to exit.
        /// </summary>
        static (int code, string output) Run(string tool, params string[] args)
        {
            var psi = new ProcessStartInfo(tool) { RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (string a in args) psi.ArgumentList.Add(a);
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output.Trim());
            }
        }

        [Fact]
        public void GenerateKey_writes_a_ppk_and_a_pub_that_puttygen_and_ssh_keygen_read()
        {
            string dir = Directory.CreateTempSubdirectory("hostkey").FullName;
            string ppk = Path.Combine(dir, "id.ppk"), pw = Path.Combine(dir, "pw"), bad = Path.Combine(dir, "bad");
            // puttygen reads passphrases from files; pw holds the one used to generate the key and
            // bad holds a different one.
            File.WriteAllText(pw, "key pass\n");
            File.WriteAllText(bad, "other\n");

            Assert.True(new Hostkey { Password = "key pass" }.GenerateKey(ppk));

            // ssh-keygen -i imports a foreign-format public key into OpenSSH form; the .pub is
            // expected next to the .ppk with the same base name.
            var fromPub = Run("ssh-keygen", "-i", "-f", Path.Combine(dir, "id.pub"));
            var fromPpk = Run("puttygen", ppk, "--old-passphrase", pw, "-O", "public-openssh");
            Assert.Equal(0, fromPub.code);
            Assert.Equal(0, fromPpk.code);
            // Field 1 of an OpenSSH public key line is the base64 key blob, so the comparison
            // ignores the key type and comment.
            Assert.Equal(fromPub.output.Split(' ')[1], fromPpk.output.Split(' ')[1]);

            // The private part decrypts with the password only, and holds the same key pair.
            string pem = Path.Combine(dir, "id.pem");
            // Exporting with the wrong passphrase must fail.
            Assert.NotEqual(0, Run("puttygen", ppk, "--old-passphrase", bad, "-O", "private-openssh", "-o", pem).code);
            Assert.Equal(0, Run("puttygen", ppk, "--old-passphrase", pw, "-O", "private-openssh", "-o", pem).code);
            // -y derives the public key from the exported private key, which stays encrypted with
            // the same passphrase.
            var fromPrivate = Run("ssh-keygen", "-y", "-P", "key pass", "-f", pem);
            Assert.Equal(fromPub.output.Split(' ')[1], fromPrivate.output.Split(' ')[1]);
            Directory.Delete(dir, true);
        }
    }
}
