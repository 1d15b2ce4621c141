/*
 * Tests check that serializing a Profile, SourcePort or IWAD writes its fields in a fixed order,
 * and that copying a Profile yields independent objects. CoopNight builds a populated profile used
 * by each Profile test. Saved flattens serialized XML into one string per element, so Assert.Equal
 * compares whole files in order. The copy test flattens source and copy and edits just the lines
 * that should differ.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Xunit;

namespace SinDoomLauncher.Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// Each field set here gets a non-default value, so a field that is dropped or moved
        /// changes the flattened list.
        /// </summary>
        private static Profile CoopNight()
        {
            Profile profile = new Profile();
            profile.Name = "Coop night";
            profile.PWADs.Add(new PWAD() { Enabled = true, Order = 0, Name = "sc2", Path = @"C:\w\sc2.wad" });
            profile.PWADs.Add(new PWAD() { Enabled = false, Order = 1, Name = "mus", Path = @"C:\w\mus.wad" });
            // The counts are set by hand to match the lists; nothing here derives them.
            profile.PWADCount = 2;
            profile.CustomParameters.Add(new CustomParameter() { Enabled = true, Name = "Fast", Parameter = "-fast" });
            profile.CustomParameterCount = 1;
            profile.Selected = true;
            // Index 1 in GameMode's order is Cooperative.
            profile.GameMode = 1;
            profile.Map = "MAP07";
            profile.Skill = 3;
            profile.NetMode = 1;
            profile.Dup = 2;
            profile.Extratic = true;
            profile.NetworkAddress = "doom.example";
            profile.NetworkPort = "5029";
            profile.Players = "4";
            profile.FragLimit = "20";
            profile.TimeLimit = "15";
            profile.DMFLAGS = "1024";
            profile.DMFLAGS2 = "512";
            profile.ProfileParameters = "-nomonsters";
            profile.Config = @"C:\d\coop.ini";
            profile.SaveDirectory = @"C:\d\saves";
            profile.SaveFile = @"C:\d\saves\s1.zds";
            return profile;
        }

        /// <summary>
        /// Serializes as DataManagement.SaveData does and lists the children in file order, an item
        /// as its element name, Name attribute and fields.
        /// </summary>
        private static List<string> Saved<T>(T item)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(writer, item);
            XElement root = XElement.Parse(writer.ToString());
            // An element with children is an item such as a PWAD, and its Name is an attribute, so
            // it shows in brackets, as in "PWADs[sc2] Enabled=true Order=0 Path=C:\w\sc2.wad". A
            // leaf element is one field, as in "Map=MAP07". A missing Name attribute casts to null
            // and shows as "[]".
            List<string> children = root.Elements().Select(e => e.HasElements
                ? e.Name + "[" + (string)e.Attribute("Name") + "] " + string.Join(" ", e.Elements().Select(c => c.Name + "=" + c.Value))
                : e.Name + "=" + e.Value).ToList();
            // The root line goes first so the object's own Name is compared too.
            children.Insert(0, root.Name + "[" + (string)root.Attribute("Name") + "]");
            return children;
        }

        [Fact]
        public void SaveData_WritesProfileElementsInTheOrderLoadDataReads()
        {
            // Lists compare element by element, so a field written out of this order fails just as
            // a wrong value would.
            Assert.Equal(new List<string>
            {
                "Profile[Coop night]",
                "PWADCount=2",
                @"PWADs[sc2] Enabled=true Order=0 Path=C:\w\sc2.wad",
                @"PWADs[mus] Enabled=false Order=1 Path=C:\w\mus.wad",
                "CustomParameterCount=1",
                "CustomParameters[Fast] Enabled=true Parameter=-fast",
                "Selected=true",
                "GameMode=1",
                "Map=MAP07",
                "Skill=3",
                "NetMode=1",
                "Dup=2",
                "Extratic=true",
                "NetworkAddress=doom.example",
                "NetworkPort=5029",
                "Players=4",
                "FragLimit=20",
                "TimeLimit=15",
                "DMFLAGS=1024",
                "DMFLAGS2=512",
                "ProfileParameters=-nomonsters",
                @"Config=C:\d\coop.ini",
                @"SaveDirectory=C:\d\saves",
                @"SaveFile=C:\d\saves\s1.zds"
            }, Saved(CoopNight()));
        }

        [Fact]
        public void SaveData_WritesPortAndIWADFieldsInTheOrderLoadDataReads()
        {
            Assert.Equal(new List<string> { "SourcePort[engine]", "Selected=true", @"Path=C:\p\engine.exe" },
                Saved(new SourcePort() { Selected = true, Name = "engine", Path = @"C:\p\engine.exe" }));
            Assert.Equal(new List<string> { "IWAD[doom2]", "Selected=false", @"Path=C:\w\doom2.wad" },
                Saved(new IWAD() { Selected = false, Name = "doom2", Path = @"C:\w\doom2.wad" }));
        }

        [Fact]
        public void Duplicate_CopiesItemsRulesAndCountsIntoNewObjects()
        {
            Profile source = CoopNight();
            // A second, disabled parameter checks that the copy keeps several items, disabled ones
            // included; the count is raised to match.
            source.CustomParameters.Add(new CustomParameter() { Enabled = false, Name = "Respawn", Parameter = "-respawn" });
            source.CustomParameterCount = 2;

            Profile copy = new Profile(source);

            // Saved the same way, the copy differs from its source only in name and selection.
            List<string> expected = Saved(source);
            // Index 0 is the root line. IndexOf matches whole strings, so it finds the profile's
            // own Selected line and never an item line.
            expected[0] = "Profile[Coop night - Copy]";
            expected[expected.IndexOf("Selected=true")] = "Selected=false";
            Assert.Equal(expected, Saved(copy));
            Assert.Equal(copy.PWADs.Count, copy.PWADCount);
            Assert.Equal(copy.CustomParameters.Count, copy.CustomParameterCount);

            // The source stays unchanged only if the copy holds new PWAD and CustomParameter
            // objects rather than shared ones.
            copy.PWADs[0].Path = @"C:\w\other.wad";
            copy.CustomParameters[0].Enabled = false;
            Assert.Equal(@"C:\w\sc2.wad", source.PWADs[0].Path);
            Assert.True(source.CustomParameters[0].Enabled);
        }
    }
}
