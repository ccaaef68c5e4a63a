/*
 * Loads XML through XMLAccess against a throwaway registry key and checks the parsed tree, the
 * attribute defaults, the values read and the log line for a missing key. A second test checks
 * that RegistryAccess's constructor throws for a hive other than HKCU or HKLM and for a root key
 * that isn't there.
 */
using System;
using System.IO;
using Xunit;

namespace XRE.Tests
{
    public class LoadingTests
    {
        [Fact]
        public void ReadsSectionsItemsAttributesAndValues()
        {
            using (TestSetup setup = new TestSetup(
                "<Section name='A'>"
                + "<Item entry='K:Num' type='integer' name='Number' hint='h' width='60' options='o' unit='u' min='1' max='9' incr='2' places='3' mult='0.5' />"
                + "<Item entry='K:Text,Gone:X' type='bogus' />"
                + "<Section name='B'><Item entry='K:Missing' type='String' /></Section>"
                + "</Section>"))
            {
                Microsoft.Win32.RegistryKey key = setup.Key.CreateSubKey("K");
                key.SetValue("Num", 7);
                key.SetValue("Text", "hi");
                StringWriter log = new StringWriter();
                // Console is pointed at a StringWriter so the missing-key message can be read
                // after loading.
                Console.SetOut(log);

                XMLAccess xml = new XMLAccess(setup.XmlFile);

                Assert.Equal("Test", xml.ApplicationTitle);
                XRENode a = Assert.Single(xml.Nodes);
                Assert.Equal(XRENode.NodeType.Section, a.Type);
                Assert.Null(a.Values);
                Assert.Equal(3, a.Nodes.Count);

                XRENode number = a.Nodes[0];
                Assert.Equal(new object[] { "Number", XRENode.NodeType.Integer, "K:Num", "h", "60", "o", "u", "1", "9", "2", "3", "0.5" },
                    new object[] { number.Name, number.Type, number.Entry, number.Hint, number.Width, number.Options, number.Unit, number.Minimum, number.Maximum, number.Increment, number.DecimalPlaces, number.Multiplier });
                // The DWORD 7 comes back as the string "7".
                Assert.Equal(new object[] { "7" }, number.Values);

                // Defaults: the entry is the name, "null" bounds, step 1, one place, multiplier 1.
                XRENode two = a.Nodes[1];
                Assert.Equal(new object[] { "K:Text,Gone:X", XRENode.NodeType.Unknown, "", "null", "null", "1", "1", "1" },
                    new object[] { two.Name, two.Type, two.Options, two.Minimum, two.Maximum, two.Increment, two.DecimalPlaces, two.Multiplier });
                // Two entries give two values; "Gone:X" names a key that doesn't exist, so its
                // slot is null.
                Assert.Equal(new object[] { "hi", null }, two.Values);

                XRENode b = a.Nodes[2];
                Assert.Equal("B", b.Name);
                // A value missing from an existing key also gives null, even inside a nested
                // section.
                Assert.Equal(new object[] { null }, Assert.Single(b.Nodes).Values);
                Assert.Contains("Key \"Gone:X\" does not exist.", log.ToString());
            }
        }

        [Fact]
        public void RejectsAnUnknownHiveAndAMissingRootKey()
        {
            // HKCR is refused with a message naming the two accepted hives.
            Exception hive = Assert.Throws<Exception>(() => new RegistryAccess(@"HKCR\Software"));
            Assert.Contains("HKCU and HKLM", hive.Message);
            Exception missing = Assert.Throws<Exception>(() => new RegistryAccess(@"HKCU\Software\XRE\Tests\Missing"));
            Assert.Contains("does not exist", missing.Message);
        }
    }
}
