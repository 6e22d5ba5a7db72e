/*
 * Tests the organisation lookups against the recorded TDS server. These cover employee and
 * department lists, the department and employee trees, contact details, the owner search, the area
 * and metro pickers, customer sources, and company and FTP settings. Several procedures return
 * more than one result set, so the tests register one Table per set and check which set fills
 * which out list. Some calls choose their output by a kind argument, and those tests run once per
 * kind and check which list stays empty.
 */
using System.Collections.Generic;
using System.Linq;
using ApiModel;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J05_OrgTreeTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void The_contact_book_and_pickers_list_what_the_city_database_holds()
        {
            db.On("Proc_EmployeeList").Table(new[] { "EmplID", "EmplName", "DeptName", "DutyName", "Statu" }, new object[] { 5, "张三", "东湖店", "经纪人", "" });
            EmployeeListModel e = EmployeeDAL.getEmployeeList("张", city).Single();
            Assert.Equal((5, "张三", "东湖店", "经纪人"), (e.EmplID, e.EmplName, e.DeptName, e.DutyName));
            // getEmployeeList passes its keyword to Proc_EmployeeList as @KeyWord.
            Assert.Equal(("Proc_EmployeeList", "张"), (db.Last().Procedure, db.Last()["@KeyWord"]));

            db.On("where ParentID = @ParentID").Table(new[] { "DeptID", "DeptName", "Sonnum" }, new object[] { 3, "东湖店", 0 });
            DepartmentLevelModel d = CommonDAL.getDeptTreeModel(1, city).Single();
            // getDeptTreeModel lists the children of the parent department 1 and reads Sonnum as
            // an int.
            Assert.Equal((3, "东湖店", 0, 1), (d.DeptID, d.DeptName, d.Sonnum, db.Last()["@ParentID"]));

            db.On("Proc_Parameter_Search").Table(new[] { "Kind", "Pvalue" }, new object[] { "装修", "精装" });
            ParameterModel p = CommonDAL.getParameterList("房源录入", city).Single();
            // getParameterList sends a page name and maps Kind and Pvalue pairs.
            Assert.Equal(("装修", "精装", "房源录入"), (p.Kind, p.Pvalue, db.Last()["@pageName"]));

            db.On("from Area with(nolock)").Table(new[] { "AreaID", "AreaName" }, new object[] { 2, "武昌" });
            Assert.Equal("武昌", CommonDAL.getCustomerAreaList(city).Single().AreaName);
            db.On("from District  with(nolock)").Table(new[] { "DistrictID", "DistrictName" }, new object[] { 8, "光谷" });
            CustomerDistrictModel dist = CommonDAL.getCustomerDistrictList(2, city).Single();
            // The district list is filtered by the area ID, 2 here, sent as @AreaID.
            Assert.Equal((8, "光谷", 2), (dist.DistrictID, dist.DistrictName, db.Last()["@AreaID"]));

            db.On("存款账户").Table(new[] { "Item" }, new object[] { "建行" }, new object[] { "工行" });
            // GetList_CKZH returns the Item of every row, in reply order.
            Assert.Equal(new[] { "建行", "工行" }, ProcessDAL.GetList_CKZH("9", city));
        }

        [Theory]
        [InlineData(2, "Proc_Department_GetTree")]
        [InlineData(1, "Proc_Department_GetTree")]
        [InlineData(2, "Proc_Department_GetTree2")]
        [InlineData(1, "Proc_Department_GetTree2")]
        public void Load_kind_2_gives_the_employee_tree_and_any_other_the_department_tree(int loadKind, string proc)
        {
            // The one row holds both department and employee columns, so either list could be
            // filled from it.
            db.On(proc).Table(new[] { "DeptID", "DeptName", "Sonnum", "EmplID", "EmplName", "Phone" }, new object[] { 3, "东湖店", 2, 5, "张三", "138" });
            IList<DepartmentTreeModel> depts;
            // Both tree loaders take the same arguments and send the same parameters; only the
            // procedure name differs.
            IList<EmployeeTreeModel> empls = proc.EndsWith("2")
                ? DepartmentDAL.loadDepartmentTree2(loadKind, 5, 3, out depts, "店长", city)
                : DepartmentDAL.loadDepartmentTree(loadKind, 5, 3, out depts, "店长", city);
            Request q = db.Last();
            // The selected department 3 goes in as @SelectDeptID and the duty name as @DutyName.
            Assert.Equal(new object[] { proc, 5, loadKind, 3, "店长" }, new[] { q.Procedure, q["@EmplID"], q["@LoadKind"], q["@SelectDeptID"], q["@DutyName"] });
            // LoadKind 2 fills only the employee list and LoadKind 1 only the department list. The
            // other list is returned empty, not null.
            if (loadKind == 2)
                Assert.Equal(("张三", "138", 0), (empls.Single().EmplName, empls.Single().Phone, depts.Count));
            else
                Assert.Equal(("东湖店", 2, 0), (depts.Single().DeptName, depts.Single().Sonnum, empls.Count));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(2)]
        public void A_department_with_sub_departments_lists_them_and_one_without_lists_its_employees(int sonnum)
        {
            // There are two result sets. The first gives the department's contact row with Sonnum,
            // and the second gives the rows that become sub-departments or employees.
            db.On("Proc_Contactor_Load").Table(new[] { "DeptName", "DeptTel", "EmplName", "Sonnum", "EmplID" }, new object[] { "东湖店", "027-1", "李四", sonnum, 6 })
                .Table(new[] { "DeptID", "DeptName", "EmplName", "Phone", "QQ" }, new object[] { 4, "光谷店", "王五", "139", "1" });
            ContactDetailModel m = CommonDAL.getContactInfo(3, out var empls, out var depts, city);
            Assert.Equal(("东湖店", "027-1", "李四", 6, 3), (m.DeptName, m.DeptTel, m.EmplName, m.EmplID, db.Last()["@DeptID"]));
            // Sonnum decides where the second set goes. With 2, 光谷店 lands in depts and empls stays
            // empty. With 0, its Phone 139 lands in empls and depts stays empty.
            Assert.Equal(sonnum > 0 ? new[] { "光谷店" } : new string[0], depts.Select(x => x.DeptName));
            Assert.Equal(sonnum > 0 ? new string[0] : new[] { "139" }, empls.Select(x => x.Phone));
        }

        [Fact]
        public void Owner_search_returns_departments_and_employees_from_both_procedures()
        {
            foreach (string proc in new[] { "Proc_Guishu_Search", "Proc_Guishu_Search2" })
            {
                // Both search procedures give departments in the first set and employees in the
                // second.
                db.On(proc).Table(new[] { "DeptID", "DeptName" }, new object[] { 3, "东湖店" }).Table(new[] { "EmplID", "EmplName" }, new object[] { 5, "张三" });
                IList<DepartmentSearchModel> depts = proc.EndsWith("2")
                    ? CommonDAL.guishuSearch2("东", 1, out var empls, "店长", city)
                    : CommonDAL.guishuSearch("东", 1, out empls, "店长", city);
                Assert.Equal((3, "东湖店", 5, "张三"), (depts.Single().DeptID, depts.Single().DeptName, empls.Single().EmplID, empls.Single().EmplName));
                // The second argument, 1, is sent as @EmplID and the keyword as @key.
                Assert.Equal((proc, 1, "东", "店长"), (db.Last().Procedure, db.Last()["@EmplID"], db.Last()["@key"], db.Last()["@DutyName"]));
            }
        }

        [Theory]
        [InlineData(0, "汉口", "2号线")]
        [InlineData(1, "汉口", null)]
        [InlineData(2, null, "2号线")]
        public void The_area_picker_reads_areas_metro_or_both_by_kind(int kind, string area, string line)
        {
            // Kind 0 replies with areas and then metro lines, kind 1 with areas only, and kind 2
            // with metro lines only. For kind 2, GetAreaInfo must therefore read the first set as
            // metro lines.
            Reply r = db.On("from NetMetroLine");
            if (area != null) r.Table(new[] { "AreaName", "DistrictName" }, new object[] { area, "江汉路" });
            if (line != null) r.Table(new[] { "LineName", "StoName" }, new object[] { line, "循礼门" });
            CommonDAL.GetAreaInfo(kind, city, out IList<AreaModel> areas, out IList<MetroModel> metro);
            Assert.Equal(kind, db.Last()["@kind"]);
            Assert.Equal(area == null ? new string[0] : new[] { area }, areas.Select(a => a.AreaName));
            // A set the reply leaves out gives an empty list, not null.
            Assert.Equal(line == null ? new string[0] : new[] { line }, metro.Select(m => m.LineName));
        }

        [Theory]
        [InlineData(1, "select a.AreaName,a.AreaID from Area a")]
        [InlineData(2, "select d.DistrictName,d.DistrictID from District d where d.AreaID=7")]
        public void The_district_picker_lists_areas_for_type_1_and_the_areas_districts_for_type_2(int type, string sql)
        {
            // One reply row holds area and district columns, so each type maps what its query
            // selects.
            db.On(sql).Table(new[] { "AreaID", "AreaName", "DistrictID", "DistrictName" }, new object[] { 7, "武昌", 8, "光谷" });
            AreaModel a = CommonDAL.GetAreaDistrictList(type, city, 7).Single();
            Assert.Equal((7, 8), (a.AreaID, a.DistrictID));
            // For type 2 the text itself must contain the area ID, 7 here.
            Assert.Contains(sql, db.Last().Text);
        }

        [Fact]
        public void Customer_sources_come_as_a_list_or_null_when_there_is_none()
        {
            db.On("OptionName = '来源'").Table(new[] { "Item" }, new object[] { "网络" }, new object[] { "到店" });
            Assert.Equal(new[] { "网络", "到店" }, CustomerDAL.CustomerCource(city).Select(c => c.Item));
            db.Reset();
            // With no reply, CustomerCource returns null, not an empty list.
            Assert.Null(CustomerDAL.CustomerCource(city));
        }

        [Fact]
        public void Company_and_FTP_settings_read_the_first_value_or_an_empty_string()
        {
            db.On("from tb_PubPara").Table(new[] { "ParaValue" }, new object[] { "仁美地产" });
            // Each setting call returns the first value of its reply. getFtpName takes no key.
            Assert.Equal(("仁美地产", "公司名称"), (CommonDAL.getCompanyInfo("公司名称", city), db.Last()["@ParaName"]));
            db.On("where Pname = @Pname").Table(new[] { "Pvalue" }, new object[] { "1" });
            Assert.Equal(("1", "开盘"), (CommonDAL.GetCompanyParameterInfo("开盘", city), db.Last()["@Pname"]));
            db.On("Pname = 'FTP路径'").Table(new[] { "Pvalue" }, new object[] { "wh" });
            Assert.Equal("wh", CommonDAL.getFtpName(city));
            db.On("from TaskType").Table(new[] { "TaskFtp" }, new object[] { "/ftp/qj" });
            Assert.Equal(("/ftp/qj", "请假"), (CommonDAL.getFtpPath("请假", city), db.Last()["@TaskName"]));

            db.Reset();
            // With no reply, all four calls return an empty string, not null.
            Assert.Equal(new[] { "", "", "", "" }, new[] { CommonDAL.getCompanyInfo("x", city), CommonDAL.GetCompanyParameterInfo("x", city), CommonDAL.getFtpName(city), CommonDAL.getFtpPath("x", city) });
        }
    }
}
