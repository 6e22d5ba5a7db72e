/*
 * Tests for saving, adding, moving and deleting customer records and contacts. Each test scripts a
 * reply for one named procedure on db, calls a CustomerDAL, CHRDAL or CommonDAL method with the
 * city string, and then reads back the last request sent to that procedure. From that request it
 * checks the parameters sent, as well as the value the method returns.
 */
using System;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J07_CustomerEditTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Reset runs before every test and no
        /// scripted reply or recorded request carries over from one test to the next.
        /// </summary>
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// Builds the same customer form every time; only fang changes, so each test can see how
        /// editCustomer handles that one field.
        /// </summary>
        static EditCustomerModel Form(string fang) => new EditCustomerModel
        {
            CustomerName = "王先生", Lastname = "王", CustomerTel1 = "13800000000", DealType = "求购", fang = fang,
            BuildID = 301, LeastPrice = 150m, HighestPrice = 200m, LeastFloor = 2, HighestFloor = 9, Cclass = "A"
        };

        [Fact]
        public void Saving_the_customer_form_sends_the_form_and_returns_the_procedure_status()
        {
            // The procedure replies with output @CustomerID 1001 and return value 1, so the test
            // can tell which of the two the method returns.
            db.On("CustList_Add").Output("@CustomerID", 1001).Return(1);
            // With the trailing "1" argument, @fang goes out as "0" although the form holds 单配,
            // @IsSendMe is sent, and the result is the return value 1, not the new id.
            int r = CustomerDAL.editCustomer(Form("单配"), "0", 3, "东湖店", 7, "张三", "录入", 7, "张三", city, "1");
            Request q = db.Last("CustList_Add");
            Assert.Equal((10, "王先生", "0", 150m, 2, 7, "张三", "1", 1, "私客"), ((int)q["@CustomerIDOld"], (string)q["@CustomerName"], (string)q["@fang"],
                (decimal)q["@LeastPrice"], (int)q["@LeastFloor"], (int)q["@EmplID1"], (string)q["@EmplName1"], (string)q["@IsSendMe"], (int)q["@CallByApp"], (string)q["@CustomerType"]));
            Assert.True(q.Param("@CustomerID").Output);
            Assert.Equal(1, r);
        }

        [Fact]
        public void Saving_without_send_flag_keeps_other_rooms_and_returns_the_new_customer_id()
        {
            db.On("CustList_Add").Output("@CustomerID", 1001).Return(1);
            // Without the trailing argument, fang "3" is passed through unchanged and the result
            // is the output id 1001.
            int id = CustomerDAL.editCustomer(Form("3"), "0", 3, "东湖店", 7, "张三", "录入", 7, "张三", city);
            Request q = db.Last("CustList_Add");
            Assert.Equal(("3", 7), ((string)q["@fang"], (int)q["@CreaterID"]));
            // Indexing a request by a parameter it never received throws KeyNotFoundException,
            // which is how the test shows that @IsSendMe is left out.
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => q["@IsSendMe"]);
            Assert.Equal(1001, id);
        }

        [Fact]
        public void Adding_a_customer_returns_the_return_code_and_still_sends_the_class()
        {
            db.On("Proc_Customer_Add").Return(-1);
            // addCustomer hands back the procedure's return code, here -1, and the test checks
            // that it still sent Cclass "B".
            Assert.Equal(-1, CustomerDAL.addCustomer("0", "李女士", "13900000000", "", "求租", 3, "东湖店", 7, "张三", "录入", 7, "张三", "B", city));
            Request q = db.Last("Proc_Customer_Add");
            Assert.Equal(("李女士", "13900000000", "求租", 3, 7, "B"), ((string)q["@CustomerName"], (string)q["@CustomerTel1"], (string)q["@DealType"], (int)q["@DeptID1"], (int)q["@EmplID1"], (string)q["@Cclass"]));
        }

        [Fact]
        public void Turning_a_private_customer_public_names_the_new_department_and_user()
        {
            // No reply is scripted here, yet the call still reaches the procedure and its request
            // is recorded with the new department and user.
            CustomerDAL.CustomerSzZ(3, 7, 1001, "东湖店", "张三", city);
            Request q = db.Last("OnePrivateCustomerToPublicCustomer");
            Assert.Equal((3, 7, 1001, "东湖店", "张三"), ((int)q["@PubDeptID"], (int)q["@PubUserID"], (int)q["@FszCustID"], (string)q["@PubDeptName"], (string)q["@PubUserName"]));
        }

        [Fact]
        public void Deleting_a_contact_calls_the_procedure_and_surfaces_its_error()
        {
            CHRDAL.delCHR(55, 2, 7, city);
            Request q = db.Last("Proc_CHR_delete");
            Assert.Equal((55, 2, 7), ((int)q["@CHRID"], (int)q["@CustomerKind"], (int)q["@EmplID"]));
            // Once an error is scripted, delCHR throws an Exception whose message starts with the
            // procedure's error text.
            db.On("Proc_CHR_delete").Error("联系人不存在");
            Assert.StartsWith("联系人不存在", Assert.Throws<Exception>(() => CHRDAL.delCHR(56, 2, 7, city)).Message);
        }

        [Fact]
        public void Status_change_approval_returns_the_procedure_message()
        {
            db.On("Kywx").Output("@mess", "审批成功");
            // CustomerStatuSP returns the @mess output parameter as its result.
            Assert.Equal("审批成功", CommonDAL.CustomerStatuSP("同意", 21, 5, 9, city));
            Request q = db.Last("Kywx");
            Assert.Equal(("同意", 21, 5, 9), ((string)q["@szMode"], (int)q["@GjID"], (int)q["@WorkID"], (int)q["@NewsID"]));
            Assert.True(q.Param("@mess").Output);
        }
    }
}
