/*
 * Each fact calls AGRuleService.asmx through RuleClient with the demo header from
 * SoapClient.Demo(). It makes fresh schema and rule keys so that no fact sees another's rows,
 * checks the results the service reads back, and deletes what it created. Success shows as 1 and a
 * refused or missing target as -1 or null. A second user, alice, checks that one customer cannot
 * delete, rename or read another customer's schemas, rules and conditions. The zipped results are
 * unpacked with SoapClient.Unzip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGTaskWebService.entity;
using Xunit;

namespace AGTaskWebService.Tests
{
    /// <summary>J1-J4 and the refused header, through AGRuleService.asmx in the ASP.NET host.</summary>
    [Collection("services")]
    public class RuleServiceTests
    {
        /// <summary>
        /// Only AppFolder is read from the fixture, to find the uploaded schema file on disk.
        /// </summary>
        readonly ServiceFixture fx;
        /// <summary>
        /// xUnit builds a new instance for each fact, so each fact gets its own client.
        /// </summary>
        readonly RuleClient client = new RuleClient();

        public RuleServiceTests(ServiceFixture fx) { this.fx = fx; }

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, and the key keeps the first 12 after
        /// the prefix. For example, "s" plus "3f2a9c0b1d4e" gives a 13-character key.
        /// </summary>
        static string Key(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 12); }

        /// <summary>
        /// The counts 2 and 7 and the version 1.5f are the values that J1 reads back after listing
        /// the schema.
        /// </summary>
        static AGSchema NewSchema(string skey, string name)
        {
            return new AGSchema { SchemaKey = skey, CID = 1001, Name = name, CreateTime = DateTime.Now, UpdateTime = DateTime.Now, ScopeCount = 2, RuleCount = 7, Version = 1.5f, Status = "1" };
        }

        [Fact]
        public void J1_SchemaAddListUpdateDelete()
        {
            string skey = Key("s");
            AGSchema added = NewSchema(skey, "plan A");
            // Dating the schema to yesterday makes the later UpdateTime check strict, because the
            // update's own time stamp falls today.
            added.CreateTime = added.UpdateTime = DateTime.Today.AddDays(-1);
            Assert.Equal(1, client.AddAGSchema(SoapClient.Demo(), added));

            AGSchema listed = client.GetAllSchema(SoapClient.Demo()).Single(s => s.SchemaKey == skey);
            Assert.Equal("plan A", listed.Name);
            Assert.Equal(2, listed.ScopeCount);
            Assert.Equal(7, listed.RuleCount);
            // GetServiceVer reads the schema's version, and gives -1 once the schema is gone.
            Assert.Equal(1.5f, client.GetServiceVer(SoapClient.Demo(), skey));

            AGSchema update = NewSchema(skey, "plan B");
            // A scope row is six strings, the same shape that J2 sends for rules.
            update.Scope = new List<string[]> { new[] { "acc", "d3", "d4", "d5", "1", "u1" } };
            Assert.Equal(1, client.UpdateAGSchema(SoapClient.Demo(), update));
            Assert.Equal("plan B", client.GetName(SoapClient.Demo(), skey));
            // the update stamps the update time and keeps the creation time
            AGSchema updated = client.GetAllSchema(SoapClient.Demo()).Single(s => s.SchemaKey == skey);
            Assert.Equal(listed.CreateTime, updated.CreateTime);
            Assert.True(updated.UpdateTime > listed.UpdateTime);

            // the zipped list is what the desktop client unpacks
            List<AGSchema> zipped = (List<AGSchema>)SoapClient.Unzip(client.GetAllAGSchema(SoapClient.Demo()));
            // The zipped list must already show the renamed schema.
            Assert.Contains(zipped, s => s.SchemaKey == skey && s.Name == "plan B");

            Assert.Equal(1, client.DelAGSchema(SoapClient.Demo(), skey));
            Assert.DoesNotContain(client.GetAllSchema(SoapClient.Demo()), s => s.SchemaKey == skey);
            Assert.Equal(-1, client.GetServiceVer(SoapClient.Demo(), skey));
        }

        [Fact]
        public void J1_OtherCustomerCannotDeleteOrRenameSchema()
        {
            // alice is a different user, so the service must treat the demo customer's schema as
            // not hers.
            AccountService.AuthHeader alice = new AccountService.AuthHeader { userid = "alice", password = "alice123", version = "1", systemid = 1 };
            string skey = Key("s");
            client.AddAGSchema(SoapClient.Demo(), NewSchema(skey, "mine"));
            Assert.Equal(-1, client.DelAGSchema(alice, skey));
            // A refused update returns -1 and leaves the name unchanged, as the next check shows.
            Assert.Equal(-1, client.UpdateAGSchema(alice, NewSchema(skey, "theirs")));
            Assert.Equal("mine", client.GetName(SoapClient.Demo(), skey));
            // Only the demo header can remove the schema, so the cleanup uses it.
            client.DelAGSchema(SoapClient.Demo(), skey);
        }

        [Fact]
        public void J1_ListKeepsLastRowPerSchemaKey()
        {
            string skey = Key("s");
            client.AddAGSchema(SoapClient.Demo(), NewSchema(skey, "old"));
            // Adding the same key twice is accepted. Single() would throw if both rows were
            // listed, so the check also proves that only the later row comes back.
            client.AddAGSchema(SoapClient.Demo(), NewSchema(skey, "new"));
            Assert.Equal("new", client.GetAllSchema(SoapClient.Demo()).Single(s => s.SchemaKey == skey).Name);
            client.DelAGSchema(SoapClient.Demo(), skey);
        }

        [Fact]
        public void J2_RuleWithConditionsAndScopes()
        {
            string skey = Key("s"), rkey = Key("r");
            AGRule rule = new AGRule { SchemaKey = skey, RuleKey = rkey, Name = "raise", ConditionType = "0", OprType = "1", BidType = "2", BidValue = "0.5" };
            rule.AllConditions = new List<AGCondition> { new AGCondition { SchemaKey = skey, RuleKey = rkey, TimeLevel = "1", Target = "click", LogicSymbol = ">", TargetValue = "10" } };
            rule.Scope = new List<string[]> { new[] { "acc1", "plan", "unit", "kw", "0", "uk1" } };
            // The conditions and the scope go in with the rule, and the next lines read both back.
            Assert.Equal(1, client.AddAGRule(SoapClient.Demo(), rule));

            AGRule got = client.GetAllRule(SoapClient.Demo(), skey).Single();
            Assert.Equal("raise", got.Name);
            Assert.Equal("0.5", got.BidValue);
            Assert.Equal(new[] { "acc1", "plan", "unit", "kw", "0", "uk1" }, got.Scope.Single());
            Assert.Equal("click", client.GetAllCondition(SoapClient.Demo(), rkey).Single().Target);

            rule.Name = "lower";
            rule.AllConditions[0].TargetValue = "20";
            // The update replaces the scope rather than adding to it: Single() later finds only
            // the new row, whose last field is "uk2".
            rule.Scope = new List<string[]> { new[] { "acc2", "", "", "", "1", "uk2" } };
            Assert.Equal(1, client.UpdateAGRule(SoapClient.Demo(), rule));
            got = client.GetAllRule(SoapClient.Demo(), skey).Single();
            Assert.Equal("lower", got.Name);
            Assert.Equal("uk2", got.Scope.Single()[5]);
            Assert.Equal("20", client.GetAllCondition(SoapClient.Demo(), rkey).Single().TargetValue);

            // Deleting the rule also removes its conditions, as the empty condition list below
            // shows.
            Assert.Equal(1, client.DelAGRule(SoapClient.Demo(), rkey));
            Assert.Empty(client.GetAllRule(SoapClient.Demo(), skey));
            Assert.Empty(client.GetAllCondition(SoapClient.Demo(), rkey));
        }

        [Fact]
        public void J2_OtherCustomerCannotDeleteRuleOrItsConditions()
        {
            AccountService.AuthHeader alice = new AccountService.AuthHeader { userid = "alice", password = "alice123", version = "1", systemid = 1 };
            string skey = Key("s"), rkey = Key("r");
            client.AddAGSchema(SoapClient.Demo(), NewSchema(skey, "mine"));
            AGRule rule = new AGRule { SchemaKey = skey, RuleKey = rkey, Name = "raise" };
            rule.AllConditions = new List<AGCondition> { new AGCondition { SchemaKey = skey, RuleKey = rkey, Target = "click" } };
            client.AddAGRule(SoapClient.Demo(), rule);
            // For another customer's rule, reading the conditions gives null and each delete gives
            // -1.
            Assert.Null(client.GetAllCondition(alice, rkey));
            Assert.Equal(-1, client.DelAGCondition(alice, rkey));
            Assert.Equal(-1, client.DelAGRule(alice, rkey));
            // The condition is still there, which proves that the refused deletes removed nothing.
            Assert.Equal("click", client.GetAllCondition(SoapClient.Demo(), rkey).Single().Target);
            Assert.Equal(1, client.DelAGRule(SoapClient.Demo(), rkey));
            client.DelAGSchema(SoapClient.Demo(), skey);
        }

        [Fact]
        public void J2_UpdateOfMissingRuleFails()
        {
            AGRule rule = new AGRule { SchemaKey = Key("s"), RuleKey = Key("r"), Name = "x" };
            // Both keys are fresh, so no such rule exists and the update returns -1.
            Assert.Equal(-1, client.UpdateAGRule(SoapClient.Demo(), rule));
        }

        [Fact]
        public void J3_ConditionAddUpdateDelete()
        {
            string skey = Key("s"), rkey = Key("r");
            AGCondition c = new AGCondition { SchemaKey = skey, RuleKey = rkey, TimeLevel = "2", Target = "cost", LogicSymbol = "<", TargetValue = "5" };
            // The condition is added with no schema or rule created first, and the service accepts
            // it.
            Assert.Equal(1, client.AddAGCondition(SoapClient.Demo(), c));
            c.TargetValue = "6";
            Assert.Equal(1, client.UpdateAGCondition(SoapClient.Demo(), c));
            List<AGCondition> zipped = (List<AGCondition>)SoapClient.Unzip(client.GetAllAGCondition(SoapClient.Demo(), rkey));
            Assert.Equal("6", zipped.Single().TargetValue);
            Assert.Equal(1, client.DelAGCondition(SoapClient.Demo(), rkey));
            // A second delete finds nothing left for the rule key and returns -1.
            Assert.Equal(-1, client.DelAGCondition(SoapClient.Demo(), rkey));
        }

        [Fact]
        public void J3_UpdateOfMissingConditionFails()
        {
            AGCondition c = new AGCondition { SchemaKey = Key("s"), RuleKey = Key("r"), TargetValue = "1" };
            Assert.Equal(-1, client.UpdateAGCondition(SoapClient.Demo(), c));
        }

        [Fact]
        public void J4_SchemaFileUploadAndDownload()
        {
            string skey = Key("s");
            client.AddAGSchema(SoapClient.Demo(), NewSchema(skey, "file" + skey));
            // The bytes include 250 and 0, so the round trip checks binary data and not only text.
            byte[] data = { 1, 2, 3, 250, 0, 9 };
            // The upload name joins the user, the schema's name (the one just given to the schema)
            // and the version with '^'. The download below finds the file from "demo" and the
            // schema key.
            Assert.Equal(1, client.UpLoadfileData(SoapClient.Demo(), data, "demo^file" + skey + "^1.5.schema"));
            Assert.True(File.Exists(Path.Combine(fx.AppFolder, "AGSchemaFiles", "demo^file" + skey + "^1.5.schema")));

            byte[] zipped = client.DownLoadfileDataZip(SoapClient.Demo(), "demo", skey);
            Assert.Equal(data, (byte[])SoapClient.Unzip(zipped));
            // a shorter file uploaded under the same name replaces the whole file
            client.UpLoadfileData(SoapClient.Demo(), new byte[] { 7 }, "demo^file" + skey + "^1.5.schema");
            Assert.Equal(new byte[] { 7 }, (byte[])SoapClient.Unzip(client.DownLoadfileDataZip(SoapClient.Demo(), "demo", skey)));
            // Asking under another user's name gives null.
            Assert.Null(client.DownLoadfileDataZip(SoapClient.Demo(), "alice", skey));
            client.DelAGSchema(SoapClient.Demo(), skey);
            // The test removes the uploaded file itself, so the folder is left as it was.
            File.Delete(Path.Combine(fx.AppFolder, "AGSchemaFiles", "demo^file" + skey + "^1.5.schema"));
        }

        [Fact]
        public void RefusedHeaderGetsNothing()
        {
            AccountService.AuthHeader bad = SoapClient.Demo();
            bad.password = "wrong";
            // A refused header gets null or -1 from each service tried: rules, authority limits
            // and task groups.
            Assert.Null(client.GetAllAGSchema(bad));
            Assert.Equal(-1, client.AddAGSchema(bad, NewSchema(Key("s"), "x")));
            Assert.Equal(-1, new AuthorityClient().GetAuthorityLimit(bad, "diagram"));
            Assert.Null(new TaskClient().GetAGTaskGroupData(bad));
        }
    }
}
