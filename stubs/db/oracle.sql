-- Stand-ins for the plant database's stored code (the database runs in sql_mode=ORACLE, loaded
-- into database `mes` by stubs/db/start): Oracle's to_date and to_number, the permission service
-- F_IFCanProgram with its planner list, and the package mes_lg_cmdchg (a database of that name).
-- The procedures take the caller's arguments and then two OUT arguments (code, message) that the
-- server stand-in hands back as [code, message]; code < 0 is an error.
DELIMITER //

-- Oracle's to_date: reads '2026/1/5 8:05:09' as well as '2026-01-05 08:05:09' for the
-- format strings the code passes (yyyy mm dd hh24 mi ss, any separators, any case).
CREATE OR REPLACE FUNCTION to_date(s VARCHAR2, f VARCHAR2) RETURN DATE AS
  fmt VARCHAR2(100);
BEGIN
  fmt := replace(replace(replace(lower(f), 'yyyy', '%Y'), 'hh24', '%H'), 'mm', '%c');
  fmt := replace(replace(replace(fmt, 'dd', '%e'), 'mi', '%i'), 'ss', '%s');
  RETURN str_to_date(regexp_replace(trim(s), '[^0-9]+', '-'), regexp_replace(fmt, '[^%A-Za-z]+', '-'));
END;
//

CREATE OR REPLACE FUNCTION to_number(s VARCHAR2) RETURN DOUBLE AS
BEGIN
  RETURN CAST(s AS DOUBLE);
END;
//

-- The permission service: the planners allowed to make schedules.
CREATE TABLE stub_planner (userid VARCHAR2(40) PRIMARY KEY, username VARCHAR2(40))
//
INSERT INTO stub_planner VALUES ('JH01', '计划员')
//

-- Called as F_IFCanProgram(client address, user id): '1' when the user is a planner.
CREATE OR REPLACE FUNCTION F_IFCanProgram(a VARCHAR2, b VARCHAR2) RETURN VARCHAR2 AS
  n INT;
BEGIN
  SELECT count(*) INTO n FROM stub_planner WHERE userid = b;
  IF n > 0 THEN
    RETURN '1';
  END IF;
  RETURN '0';
END;
//

-- Heats that a device holds (TPM_TRACKOBJECTINFOR.OBJECTID ends with the heat number) are in
-- production, and so are their casts.
CREATE OR REPLACE PROCEDURE mes_lg_cmdchg.updatestateforallschedule(o_code OUT INT, o_msg OUT VARCHAR2) AS
BEGIN
  UPDATE mes.ppc_steel_heat h SET heat_state = '04'
   WHERE heat_state IN ('02', '03')
     AND EXISTS (SELECT 1 FROM mes.tpm_trackobjectinfor t WHERE substr(t.objectid, -10) = h.heatno);
  o_code := SQL%ROWCOUNT;
  UPDATE mes.ppc_steel_cast c SET status = '04'
   WHERE status IN ('02', '03')
     AND EXISTS (SELECT 1 FROM mes.ppc_steel_heat h WHERE h.cast_no = c.cast_no AND h.heat_state = '04');
  o_msg := o_code || ' heats in production';
END;
//

-- 恢复到计划状态: the heat on the converter (i_heat ends with its heat number) goes back to the
-- scheduled plan state and the converter position i_pos no longer holds it.
CREATE OR REPLACE PROCEDURE mes_lg_cmdchg.RecoverBofTaskToPlan(i_heat VARCHAR2, i_pos VARCHAR2, o_code OUT INT, o_msg OUT VARCHAR2) AS
BEGIN
  UPDATE mes.ppc_steel_heat SET heat_state = '03' WHERE heatno = substr(i_heat, -10) AND heat_state < '09';
  o_code := SQL%ROWCOUNT;
  IF o_code = 0 THEN
    o_code := -1;
    o_msg := '没有可恢复的炉次: ' || i_heat;
    RETURN;
  END IF;
  UPDATE mes.tpm_trackobjectinfor SET objectid = NULL WHERE objectpos = i_pos AND objectid = i_heat;
  o_msg := i_heat || ' recovered';
END;
//

-- 加炉/删炉 in cast i_cast at position i_index: state '0' adds a plan heat there (a copy of the
-- cast's neighbouring heat, later heats move down one), '1' deletes the unstarted heat there
-- (later heats move up one). The cast's heat count follows.
CREATE OR REPLACE PROCEDURE mes_lg_cmdchg.HeatAddOrDel(i_state VARCHAR2, i_cast VARCHAR2, i_index INT, o_code OUT INT, o_msg OUT VARCHAR2) AS
BEGIN
  IF i_state = '0' THEN
    UPDATE mes.ppc_steel_heat SET cast_seq = cast_seq + 1 WHERE cast_no = i_cast AND cast_seq + 0 >= i_index;
    INSERT INTO mes.ppc_steel_heat (v_heat_id, cast_no, cast_seq, cast_id, heat_num, aim_grade_code, aim_steel_qty, std_code, std_name, plan_route, billetqty, len, width, thick, heat_state, plan_making_time, plan_maker)
      SELECT i_cast || to_char(sysdate, 'DDHH24MISS'), cast_no, i_index, cast_id, heat_num, aim_grade_code, aim_steel_qty, std_code, std_name, plan_route, billetqty, len, width, thick, '02', sysdate, plan_maker
        FROM mes.ppc_steel_heat WHERE cast_no = i_cast ORDER BY abs(cast_seq - i_index), cast_seq LIMIT 1;
    o_code := SQL%ROWCOUNT;
  ELSE
    DELETE FROM mes.ppc_steel_heat WHERE cast_no = i_cast AND cast_seq + 0 = i_index AND heat_state <= '03';
    o_code := SQL%ROWCOUNT;
    UPDATE mes.ppc_steel_heat SET cast_seq = cast_seq - 1 WHERE cast_no = i_cast AND cast_seq + 0 > i_index AND o_code > 0;
  END IF;
  IF o_code = 0 THEN
    o_code := -1;
    o_msg := '浇次没有这个炉次: ' || i_cast || ' ' || i_index;
    RETURN;
  END IF;
  UPDATE mes.ppc_steel_cast SET heat_num = (SELECT count(*) FROM mes.ppc_steel_heat WHERE cast_no = i_cast) WHERE cast_no = i_cast;
  o_msg := i_cast || ' ' || i_index || ' done';
END;
//

-- 炉号管理: takes the heat number off the heat at i_seq of cast i_cast (not yet started) and drops
-- its treatment steps; i_flag '1' (同时删除炉次计划) deletes that heat's plan as well.
CREATE OR REPLACE PROCEDURE mes_lg_cmdchg.HeatIDDel(i_cast VARCHAR2, i_seq VARCHAR2, i_flag VARCHAR2, o_code OUT INT, o_msg OUT VARCHAR2) AS
BEGIN
  DELETE FROM mes.ppc_steel_program
   WHERE v_heat_id IN (SELECT h.v_heat_id FROM mes.ppc_steel_heat h WHERE h.cast_no = i_cast AND h.cast_seq + 0 = i_seq + 0 AND h.heat_state < '04');
  IF i_flag = '1' THEN
    DELETE FROM mes.ppc_steel_heat WHERE cast_no = i_cast AND cast_seq + 0 = i_seq + 0 AND heat_state < '04';
  ELSE
    UPDATE mes.ppc_steel_heat SET heatno = NULL WHERE cast_no = i_cast AND cast_seq + 0 = i_seq + 0 AND heat_state < '04';
  END IF;
  o_code := SQL%ROWCOUNT;
  IF o_code = 0 THEN
    o_code := -1;
    o_msg := '没有可删除炉号的炉次: ' || i_cast || ' ' || i_seq;
    RETURN;
  END IF;
  UPDATE mes.ppc_steel_cast SET heat_num = (SELECT count(*) FROM mes.ppc_steel_heat WHERE cast_no = i_cast) WHERE cast_no = i_cast AND i_flag = '1';
  o_msg := 'heat number removed';
END;
//

-- 浇次结束: the cast's heats that have not started (and their steps) are dropped and the cast is
-- finished ('09') with the heats it made.
CREATE OR REPLACE PROCEDURE mes_lg_cmdchg.castfinishdel(i_cast VARCHAR2, o_code OUT INT, o_msg OUT VARCHAR2) AS
BEGIN
  DELETE FROM mes.ppc_steel_program
   WHERE v_heat_id IN (SELECT h.v_heat_id FROM mes.ppc_steel_heat h WHERE h.cast_no = i_cast AND h.heat_state < '04');
  DELETE FROM mes.ppc_steel_heat WHERE cast_no = i_cast AND heat_state < '04';
  o_code := SQL%ROWCOUNT;
  UPDATE mes.ppc_steel_cast SET status = '09', heat_num = (SELECT count(*) FROM mes.ppc_steel_heat WHERE cast_no = i_cast AND heat_state <> '10')
   WHERE cast_no = i_cast;
  IF SQL%ROWCOUNT = 0 THEN
    o_code := -1;
    o_msg := '浇次不存在: ' || i_cast;
    RETURN;
  END IF;
  o_msg := o_code || ' plan heats removed';
END;
//

-- The test form's procedure: answers with what it was given and the server time.
CREATE OR REPLACE PROCEDURE mes_lg_cmdchg.test(x VARCHAR2, o_code OUT INT, o_msg OUT VARCHAR2) AS
BEGIN
  o_code := length(x);
  o_msg := x || ' ' || to_char(sysdate, 'YYYY-MM-DD HH24:MI:SS');
END;
//

DELIMITER ;
