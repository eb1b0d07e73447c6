/*
 * Checks the Gantt chart model with no window: an EquipmentsMgt stacks device rows inside its draw
 * rectangle, turns each heat's begin and end times into bar pixels, and turns pixels back into
 * times after a drag. MakeChart keeps the order the model needs: devices exist before
 * CalculateRects sizes the rows, and a heat is positioned by TimeConvertToPos before AddTask puts
 * it on its row.
 */
using System;
using System.Collections;
using System.Drawing;
using Core.Mes.Gantt.Common;
using Xunit;

namespace PlanDraw.Tests
{
    public class GanttChartTests
    {
        // A chart area with a converter row and a caster row, and one converter heat from
        // 30 to 75 minutes after the left edge of the time window.
        private static EquipmentsMgt MakeChart(out RectHeat heat)
        {
            var mgt = new EquipmentsMgt(new Rectangle(100, 30, 600, 220));
            mgt.CreateNewDevice("1#转炉", 2, LG_EQT_CATEGORY.LEC_BOF);
            mgt.CreateNewDevice("1#铸机", 5, LG_EQT_CATEGORY.LEC_CCM);
            mgt.CalculateRects();

            heat = mgt.GetDevice(0).CreateNewTask("H1", "T1", "P1");
            heat.BeginTime = mgt.CurrentTime.AddMinutes(30);
            heat.EndTime = mgt.CurrentTime.AddMinutes(75);
            // Positions count from CurrentTime, the window's left edge, at ScaleLength pixels per
            // minute, so 30 minutes gives X = 100 + 30 * scale and 45 minutes gives the width.
            mgt.TimeConvertToPos(ref heat);
            mgt.AddTask(mgt.GetDeviceByName("1#转炉"), heat);
            return mgt;
        }

        [Fact]
        public void RowsAreStackedAndHeatBarSitsAtItsTimes()
        {
            RectHeat heat;
            var mgt = MakeChart(out heat);

            // The caster row carries the 20-pixel cast-plan strip on top of its share.
            Assert.Equal(new Rectangle(100, 30, 600, 100), mgt.GetDevice(0).RectDraw);
            // Rows stack downward, so the caster row starts where the converter row ends: 30 + 100
            // = 130.
            Assert.Equal(new Rectangle(100, 130, 600, 120), mgt.GetDevice(1).RectDraw);

            int scale = mgt.ScaleLength;
            Assert.Equal(100 + 30 * scale, heat.X);
            Assert.Equal(45 * scale, heat.Width);
            Assert.Equal(30 + 15, heat.Y);

            // A resize lays the rows out again and recomputes the bars from their times.
            mgt.RectDraw = new Rectangle(140, 30, 800, 220);
            mgt.CalculateRects();
            // Without this second step bars keep their old X; with the left edge moved from 100 to
            // 140 the heat goes from 100 + 30 * scale to 140 + 30 * scale.
            mgt.TimeConvertToPos();
            Assert.Equal(140 + 30 * scale, heat.X);
            Assert.Equal(45 * scale, heat.Width);

            // Moving the time rule's window 15 minutes later moves the bar left by as much.
            var rule = new TimeRule(new Rectangle(140, 0, 800, 30));
            // The chart hears of window moves only through this delegate, which SendNotifyMessage
            // calls with the rule's new time.
            rule._timeAsynAgt = mgt.EdgeTimeChange;
            rule.CurrentTime = mgt.CurrentTime.AddMinutes(15);
            rule.SendNotifyMessage();
            Assert.Equal(140 + 15 * scale, heat.X);
        }

        [Fact]
        public void DraggedHeatBarChangesItsTimes()
        {
            RectHeat heat;
            var mgt = MakeChart(out heat);
            DateTime begin = heat.BeginTime, end = heat.EndTime;

            // The selection copies the bar's rectangle and carries its ID so UpdateRect can find
            // which bar moved; 10 * ScaleLength pixels make a 10-minute drag.
            var selected = new RectSelected(new Rectangle(heat.X, heat.Y, heat.Width, heat.Height));
            selected.strID = "H1";
            selected.rc.X += 10 * mgt.ScaleLength;
            ArrayList stoves = new ArrayList(), ipps = new ArrayList(), casts = new ArrayList();
            mgt.UpdateRect(ref stoves, ref ipps, ref casts, false, 1, ref selected);
            // The moved pixels become times only here; both ends are expected 10 minutes later,
            // keeping the 45-minute length.
            mgt.CalculateTimeScale();

            DateTime newBegin = DateTime.MinValue, newEnd = DateTime.MinValue;
            mgt.GetRectTimeInfo("H1", ref newBegin, ref newEnd);
            Assert.Equal(begin.AddMinutes(10), newBegin);
            Assert.Equal(end.AddMinutes(10), newEnd);
        }

        [Fact]
        public void RemovingIppHeatsWhileEnumeratingKeepsTheOthersInOrder()
        {
            var line = new EquipmentLine(0, (int)LG_EQT_CATEGORY.LEC_BOF);
            foreach (string id in new[] { "A1", "H1", "A2", "H2" })
            {
                RectHeat task = line.CreateNewTask(id, id, "P1");
                // IPP and ordinary tasks alternate, so each removal shifts the next task into the
                // freed slot while the line is being walked.
                task.m_bIpp = id.StartsWith("A");
                line.Add(task);
            }

            line.EmptyIppPlanData();

            Assert.Equal(2, line.m_nCount);
            Assert.Equal("H1", line.getTask(0).m_strID);
            Assert.Equal("H2", line.getTask(1).m_strID);
        }
        [Fact]
        public void SlowDragOfTheRuleMovesTheTimeAndLeavesTheRuleInPlace()
        {
            var rule = new TimeRule(new Rectangle(140, 0, 800, 30));
            rule._timeAsynAgt = (current, begin, end) => { };
            DateTime start = rule.CurrentTime;
            Rectangle place = rule.RectDraw;
            rule.BeginTime = start.AddHours(-5);
            rule.EndTime = start.AddHours(5);

            rule.BeginMove(500, 10);
            // One pixel per Move across 2 * ScaleLength pixels to the left, which must advance
            // CurrentTime by 2 * ScaleUnit minutes.
            for (int x = 499; x >= 500 - 2 * rule.ScaleLength; x--)
                rule.Move(x, 10);
            rule.EndMove(500 - 2 * rule.ScaleLength, 10);

            Assert.Equal(start.AddMinutes(2 * rule.ScaleUnit), rule.CurrentTime);
            Assert.Equal(place, rule.RectDraw);
        }

        [Fact]
        public void RouteOfTheSelectedHeatIsFoundWithItsNodes()
        {
            RectHeat heat;
            var mgt = MakeChart(out heat);
            var route = new RouteMgt(mgt);
            // Built from the same "P1" and "T1" that MakeChart gave the heat; FindPath answers
            // with the route itself on a match and null otherwise.
            route.NotifyCreatePath("P1", "T1");

            Assert.Same(route, route.FindPath("P1"));
            Assert.Null(route.FindPath("P2"));
            Assert.IsType<RouteNode>(route.GetPath(0));
        }

        [Fact]
        public void BarBitmapOfAnEmptyRectangleIsNone()
        {
            // A zero width or a zero height yields no bitmap at all.
            Assert.Null(EquipmentState.GetBitmap(new Rectangle(0, 0, 0, 20), 0, 0));
            Assert.Null(EquipmentState.GetBitmap(new Rectangle(0, 0, 20, 0), 0, 0));
        }
    }
}
