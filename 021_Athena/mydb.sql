-- Settings database of Athena (mydb.db): alarms, monitored values, oscilloscope sources, drive
-- parameters and product tests. The program runs this script when mydb.db is absent.
-- DataType: 0 Int16, 1 UInt16, 2 Int32, 3 UInt32. Permission: 0 always shown, 1 shown to the
-- administrator, 2 hidden.
CREATE TABLE AlarmSetting (Id INTEGER PRIMARY KEY, No TEXT, "Key" INTEGER, ChName TEXT, ChInfo TEXT, ChSolution TEXT, EnName TEXT, EnInfo TEXT, EnSolution TEXT);
CREATE TABLE MonitorSetting (Id INTEGER PRIMARY KEY, ChName TEXT, EnName TEXT, Address INTEGER, DataType INTEGER, Unit TEXT);
CREATE TABLE OscilloscopeSetting (Id INTEGER PRIMARY KEY, ChName TEXT, EnName TEXT, ShowAddress TEXT, Address INTEGER, DataType INTEGER, IsEdit INTEGER);
CREATE TABLE ParamterSetting (Id INTEGER PRIMARY KEY, No TEXT, Address INTEGER, DataType INTEGER, Permission INTEGER, ChName TEXT, EnName TEXT, ChInfo TEXT, EnInfo TEXT, Unit TEXT, MinValue INTEGER, MaxValue INTEGER, DefaultValue INTEGER, NeedReboot INTEGER);
CREATE TABLE TestPro (Id INTEGER PRIMARY KEY, P1 INTEGER, P2 INTEGER, P3 INTEGER, P4 INTEGER);

INSERT INTO AlarmSetting VALUES
(1, 'A.01', 1, '过流', '电机电流超过限值', '检查电机接线与负载', 'Overcurrent', 'The motor current is over its limit', 'Check the motor wiring and the load'),
(2, 'A.02', 2, '过压', '母线电压过高', '检查电源电压，延长减速时间', 'Overvoltage', 'The bus voltage is too high', 'Check the supply; lengthen the deceleration'),
(3, 'A.03', 3, '欠压', '母线电压过低', '检查电源电压', 'Undervoltage', 'The bus voltage is too low', 'Check the supply'),
(4, 'A.04', 4, '过载', '电机长时间过载', '减轻负载', 'Overload', 'The motor has been overloaded too long', 'Reduce the load'),
(5, 'A.05', 5, '编码器故障', '编码器信号异常', '检查编码器接线', 'Encoder fault', 'The encoder signal is wrong', 'Check the encoder wiring');

INSERT INTO MonitorSetting VALUES
(1, '电机转速', 'Motor speed', 12340, 0, 'rpm'),
(2, '母线电压', 'Bus voltage', 12341, 1, 'V'),
(3, '当前位置', 'Position', 12342, 2, 'pulse'),
(4, '转矩', 'Torque', 12348, 0, '%'),
(5, 'q轴电流给定', 'q-axis current reference', 12352, 0, '0.01A'),
(6, 'q轴电流', 'q-axis current', 12353, 0, '0.01A');

INSERT INTO OscilloscopeSetting VALUES
(1, '电机转速', 'Motor speed', '0x3034', 12340, 0, 0),
(2, '母线电压', 'Bus voltage', '0x3035', 12341, 1, 0),
(3, '当前位置', 'Position', '0x3036', 12342, 2, 0),
(4, '转矩', 'Torque', '0x303C', 12348, 0, 0),
(5, 'q轴电流给定', 'q-axis current reference', '0x3040', 12352, 0, 0),
(6, 'q轴电流', 'q-axis current', '0x3041', 12353, 0, 0),
(7, 'd轴电流', 'd-axis current', '0x3042', 12354, 0, 0),
(8, '速度给定', 'Speed reference', '0x3043', 12355, 0, 0),
(9, '自定义地址', 'Custom address', '', 12340, 0, 1);

INSERT INTO ParamterSetting VALUES
(1, 'P0.00', 8192, 0, 0, '控制模式', 'Control mode', '0 位置 1 速度 2 转矩', '0 position, 1 speed, 2 torque', '', 0, 2, 0, 1),
(2, 'P0.01', 8193, 0, 0, '指令来源', 'Command source', '0 脉冲 1 通讯 2 模拟量 3 内部', '0 pulses, 1 bus, 2 analog, 3 internal', '', 0, 3, 1, 0),
(3, 'P0.02', 8194, 0, 0, '编码器类型', 'Encoder type', '编码器类型', 'Encoder type', '', 0, 3, 0, 1),
(4, 'P0.03', 8195, 0, 0, '驱动器型号', 'Drive model', '0 L70D ... 5 L170D', '0 L70D ... 5 L170D', '', 0, 5, 3, 1),
(5, 'P0.04', 8196, 0, 0, '速度限制', 'Speed limit', '最高转速', 'Highest speed', 'rpm', 0, 6000, 3000, 0),
(6, 'P0.05', 8197, 0, 0, '转矩限制', 'Torque limit', '最大转矩', 'Largest torque', '%', 0, 300, 300, 0),
(7, 'P0.06', 8198, 1, 0, '位置增益', 'Position gain', '位置环增益', 'Position loop gain', '', 0, 2000, 400, 0),
(8, 'P0.07', 8199, 1, 0, '速度增益', 'Speed gain', '速度环增益', 'Speed loop gain', '', 0, 2000, 200, 0),
(9, 'P0.08', 8200, 0, 1, '旋转方向', 'Rotation direction', '0 正向 1 反向', '0 forward, 1 reverse', '', 0, 1, 0, 1),
(10, 'P0.09', 8201, 0, 1, '减速比', 'Reduction ratio', '减速机减速比', 'Gearbox reduction ratio', '', 1, 1000, 50, 1),
(11, 'P2.05', 8709, 1, 0, '点动速度', 'Jog speed', '点动转速', 'Jog speed', 'rpm', 0, 1000, 50, 0),
(12, 'P2.06', 8710, 1, 0, '点动加速时间', 'Jog acceleration time', '点动加速时间', 'Jog acceleration time', 'ms', 0, 10000, 50, 0),
(13, 'P2.07', 8711, 1, 0, '点动减速时间', 'Jog deceleration time', '点动减速时间', 'Jog deceleration time', 'ms', 0, 10000, 50, 0);

INSERT INTO TestPro VALUES
(1, 0, 1, 3, 50),
(2, 0, 1, 4, 100);
