/*
 * Tests the plan model without a database. Two tests check that comparing an edited copy of a plan
 * with the original yields the expected SQL statements. Others check how PictureConvert places
 * heats, casts and repairs on device rows, how CheckDeviceFixTimeUsed pushes a step past repairs,
 * how PlanCheck shifts a cast that has already begun, how a heat summarises its steps, and how the
 * converter lookups find steps by status.
 */
using System;
using System.Drawing;
using Core.Mes.Client.Plan;
using Core.Mes.Gantt.Common;
using Xunit;

namespace PlanDraw.Tests
{
    public class PlanTests
    {
        [Fact]
        public void ChangedDraftQueuesHeatUpdateAndRepairDelete()
        {
            var origin = new PlanOfManage();
            var heat = new PLAN_STEEL_FURNACE { V_HEAT_ID = "V001", HEATNO = "2601050001", PLAN_ROUTE = "C1G1" };
            origin.Add(ref heat);
            var repair = new PLAN_DEVICE_CHECK { STOPPINGID = "R01", DEVICENAME = "1#转炉" };
            origin.Add(ref repair);

            var draft = new PlanOfManage();
            // The draft must hold its own copies: if it shared objects with origin, the edits
            // below would change both and the comparison would find nothing.
            draft.Copy(ref origin);
            draft.StoveVList["V001"].planSteelFurnace.PLAN_ROUTE = "C1D1G1";
            draft.RemovePlanOfFix("R01");

            var sql = new SQLCollection();
            // The changed route is expected as an UPDATE on the heat, keyed by V_HEAT_ID, and the
            // removed repair as a DELETE from pln_repair, in that order.
            origin.FormSqlInf(ref sql, ref origin, ref draft);

            Assert.Equal(2, sql.Count);
            Assert.Equal("DETAILPLAN", sql[0].ModelName);
            Assert.Equal("UPDATE", sql[0].SQLType);
            Assert.Contains("PLAN_ROUTE = 'C1D1G1'", sql[0].SQL);
            Assert.EndsWith("WHERE V_HEAT_ID='V001'", sql[0].SQL);
            Assert.Equal("DELETE", sql[1].SQLType);
            Assert.Equal("delete from pln_repair  WHERE  STOPPINGID='R01'", sql[1].SQL);
        }

        [Fact]
        public void PlanBecomesBarsOnTheirDeviceRows()
        {
            var eqts = new EquipmentsMgt(new Rectangle(0, 0, 800, 400));
            // Only a converter row and a caster row exist; the step id starts with C01 and the
            // cast is on caster 1.
            eqts.CreateNewDevice("1#转炉", 2, LG_EQT_CATEGORY.LEC_BOF);
            eqts.CreateNewDevice("1#铸机", 5, LG_EQT_CATEGORY.LEC_CCM);

            DateTime start = DateTime.Today.AddHours(8);
            var plan = new PlanOfManage();
            var heat = new PLAN_STEEL_FURNACE { V_HEAT_ID = "V001", CAST_NO = "J001", CAST_ID = "1" };
            plan.Add(ref heat);
            var step = new PLAN_FORHEAT_DETAIL { DETAILPLANROWID = "C012601050001", V_HEAT_ID = "V001", HEATNO = "2601050001", STATUS = "03", PLANSTARTTIME = start, PLANTIMEUSED = 45 };
            plan.Add(ref step);
            var cast = new PLAN_STEEL_CAST { CAST_NO = "J001", CAST_ID = "1", STR_TIME = start.AddHours(1), END_TIME = start.AddHours(3) };
            plan.Add(ref cast);

            object objLock = new object();
            // Detail steps are converted first and then casts; the step becomes a task on the
            // converter row, ending 45 minutes after its start, and the cast becomes a plan on the
            // caster row starting at STR_TIME.
            PictureConvert.DetailPlanResourceToPictureResource(ref plan, ref eqts, ref objLock);
            PictureConvert.PlanResourceToPictureResource(ref plan, ref eqts, ref objLock);

            EquipmentLine bof = eqts.GetDevice(eqts.GetDeviceByName("1#转炉"));
            EquipmentLine ccm = eqts.GetDevice(eqts.GetDeviceByName("1#铸机"));
            Assert.Equal(1, bof._ArrTask.Count);
            Assert.Equal(start.AddMinutes(45), bof._ArrTask["C012601050001"].EndTime);
            Assert.Equal(0, bof._ArrPlan.Count);
            Assert.Equal(0, ccm._ArrTask.Count);
            Assert.Equal(start.AddHours(1), ccm._ArrPlan["J001"].BeginTime);
        }

        [Fact]
        public void RepairOnADeviceWithNoRowDoesNotStopTheRepairsAfterIt()
        {
            var eqts = new EquipmentsMgt(new Rectangle(0, 0, 800, 400));
            eqts.CreateNewDevice("1#转炉", 2, LG_EQT_CATEGORY.LEC_BOF);

            DateTime start = DateTime.Today.AddHours(8);
            var plan = new PlanOfManage();
            // The first repair names a device with no row; the converter repair added after it
            // must still be placed.
            var unknown = new PLAN_DEVICE_CHECK { STOPPINGID = "R01", DEVICENAME = "1#RH", STOPPSTATE = "03", PLANBEGINTIME = start, PLANCLOSETIME = start.AddHours(1) };
            plan.Add(ref unknown);
            var bofRepair = new PLAN_DEVICE_CHECK { STOPPINGID = "R02", DEVICENAME = "1#转炉", STOPPSTATE = "03", PLANBEGINTIME = start, PLANCLOSETIME = start.AddHours(2) };
            plan.Add(ref bofRepair);

            object objLock = new object();
            PictureConvert.FixPlanResourceToPictureResource(ref plan, ref eqts, ref objLock);

            EquipmentLine bof = eqts.GetDevice(eqts.GetDeviceByName("1#转炉"));
            Assert.Equal(1, bof._ArrFix.Count);
            Assert.Equal(start.AddHours(2), bof._ArrFix["R02"].EndTime);
        }

        private static PlanOfStoveFactDetail Step(string id, string status, DateTime planStart, DateTime factStart)
        {
            var d = new PlanOfStoveFactDetail();
            // HEATNO drops the five-character step prefix, so "C01012601050001" gives
            // "2601050001"; plan and actual durations are both 30 minutes.
            d.heatRecord = new PLAN_FORHEAT_DETAIL { DETAILPLANROWID = id, HEATNO = id.Substring(5), STATUS = status, PLANSTARTTIME = planStart, FACTSTARTTIME = factStart, PLANTIMEUSED = 30, FACTTIMEUSED = 30 };
            return d;
        }

        [Fact]
        public void StepPushedPastOneRepairIsAlsoPushedPastTheNextThatHoldsItsNewEnd()
        {
            DateTime t = DateTime.Today.AddHours(8);
            var repairs = new PlanOfManage();
            var first = new PLAN_DEVICE_CHECK { STOPPINGID = "R01", DEVICENAME = "1#转炉", EXEBEGINTIME = t, EXECLOSETIME = t.AddHours(1) };
            // Repair R01 covers t to t+60 and R02 covers t+90 to t+150 on the same converter; they
            // are sorted before checking.
            var second = new PLAN_DEVICE_CHECK { STOPPINGID = "R02", DEVICENAME = "1#转炉", EXEBEGINTIME = t.AddMinutes(90), EXECLOSETIME = t.AddMinutes(150) };
            repairs.Add(ref first);
            repairs.Add(ref second);
            var check = new CheckDeviceFixTimeUsed();
            check.Create(ref repairs.FixList);
            check.Sort();

            DateTime start = t.AddMinutes(30);
            // A 45-minute step at t+30 overlaps R01; moved past it, it would still run into R02 at
            // t+90, so it is expected to end up at t+151, one minute after R02 closes.
            check.CheckFixTime("C01", ref start, 45);
            Assert.Equal(t.AddMinutes(151), start);
        }

        [Fact]
        public void HarmonizeKeepsThePlannedLengthOfACastWhoseStartHasPassed()
        {
            var plan = new PlanOfManage();
            DateTime before = DateTime.Now;
            // The cast began an hour ago with a planned length of three hours.
            var cast = new PLAN_STEEL_CAST { CAST_NO = "J001", STATUS = "03", STR_TIME = before.AddHours(-1), END_TIME = before.AddHours(2) };
            plan.Add(ref cast);
            new PlanCheck().Hamonize(ref plan.CastList);

            PLAN_STEEL_CAST moved = plan.CastList["J001"].planCast;
            // Its start is expected to move to the time of the call, and its end to move with it
            // so that the length stays three hours.
            Assert.InRange(moved.STR_TIME, before, DateTime.Now);
            Assert.Equal(TimeSpan.FromHours(3), moved.END_TIME - moved.STR_TIME);
        }

        [Fact]
        public void HeatWithEveryStepFinishedIsFullAndBeginsAtItsActualStart()
        {
            DateTime plan = DateTime.Today.AddHours(8), fact = DateTime.Today.AddHours(7);
            var heat = new Staple();
            // Both steps are at status "10"; the actual starts are an hour earlier than the
            // planned ones, so BeginTime must come from the actual start of the first step.
            heat.StoreArray.Add(Step("C01012601050001", "10", plan, fact));
            heat.StoreArray.Add(Step("G01012601050001", "10", plan.AddHours(1), fact.AddHours(1)));
            heat.Sort();

            Assert.Equal(2, heat.nType);
            Assert.Equal(6, heat.nWorkLevel);
            Assert.Equal(fact, heat.BeginTime);
        }

        [Fact]
        public void ConverterLookupsFindTheStepInProgressAndTheNextPlannedOne()
        {
            DateTime t = DateTime.Today.AddHours(8);
            var plan = new PlanOfManage();
            // Three steps on converter 1 (prefix C01) with statuses "10", "05" and "03", and one
            // at "05" on C02, which the lookups for converter 1 must ignore.
            plan.Add(Step("C01012601050001", "10", t, t));
            plan.Add(Step("C01012601050002", "05", t.AddHours(1), t.AddHours(1)));
            plan.Add(Step("C01012601050003", "03", t.AddHours(2), t.AddHours(2)));
            plan.Add(Step("C02012601050004", "05", t, t));

            Assert.Equal("C01012601050002", plan.GetCVTCurrentPlanInf(ref plan.StoveDetailList, 1));
            Assert.Equal("C01012601050003", plan.GetCVTNextPlanInf(ref plan.StoveDetailList, 1));
        }

        [Fact]
        public void HeatEditedWithItsMakingTimeSecondsChangedIsStillSaved()
        {
            var origin = new PlanOfManage();
            var heat = new PLAN_STEEL_FURNACE { V_HEAT_ID = "V001", HEATNO = "2601050001", PLAN_MAKING_TIME = DateTime.Today.AddHours(8) };
            origin.Add(ref heat);
            var draft = new PlanOfManage();
            draft.Copy(ref origin);
            // Both the making time (by five seconds) and the heat number change; exactly one
            // statement is expected, and it carries the new number.
            draft.StoveVList["V001"].planSteelFurnace.PLAN_MAKING_TIME = DateTime.Today.AddHours(8).AddSeconds(5);
            draft.StoveVList["V001"].planSteelFurnace.HEATNO = "2601050002";

            var sql = new SQLCollection();
            origin.FormSqlInf(ref sql, ref origin, ref draft);

            Assert.Single(sql);
            Assert.Contains("2601050002", sql[0].SQL);
        }
    }
}
