-- LMView production-test database for PostgreSQL: the tables the ADO classes in
-- src/com/dalrodor/lmview/ado read and write, and the rows a new database starts with.
-- Load it into an empty database:  psql -d lmview -f schema.sql
-- Every id is a 32-bit int (the program casts them to int), flags are boolean, times timestamp.

-- One unit under test: its internal serial "WWYYNNNN", the final serial once set, the scrap flag.
CREATE TABLE lmview_id_mapping (
  lmview_test_record_id serial PRIMARY KEY,
  device_type varchar(10) NOT NULL,
  internal_serial_number varchar(20) NOT NULL,
  final_serial_number varchar(50) NOT NULL DEFAULT '',
  scrap boolean NOT NULL DEFAULT false,
  assembly_serial_number varchar(50),
  pcb_serial_number varchar(50));

-- The unit's current stage (lmview_stage) and rework count; its id is the id-mapping id.
CREATE TABLE lmview_test_record (
  lmview_test_record_id int PRIMARY KEY REFERENCES lmview_id_mapping,
  current_stage int NOT NULL,
  rework_number int NOT NULL DEFAULT 0);

CREATE TABLE lmview_stage (
  stage_id int PRIMARY KEY,
  stage_name varchar(50) NOT NULL);

-- GetLockStatus sets the flag of row 1; the module shows "Locked" when it can't.
CREATE TABLE lmview_lock (
  lock_id int PRIMARY KEY,
  lock_flag boolean NOT NULL DEFAULT false);

-- The last calibration certificate number given out (row 1 only).
CREATE TABLE lmview_calibration_certificate (
  certificte_id int PRIMARY KEY,
  certificte_count int NOT NULL DEFAULT 0);

CREATE TABLE lmview_jobcard_record (
  lm_jobcard_id serial PRIMARY KEY,
  lmview_test_record_id int NOT NULL,
  assembly_current double precision,
  sleep_current_display_on double precision,
  led_blinking boolean,
  acryfoam_put_on_the_pcb boolean,
  sleep_current_display_off double precision,
  version varchar(50),
  display boolean,
  bettery_voltage double precision,
  test_pass_date timestamp NOT NULL,
  qc_person varchar(50),
  remark varchar(300),
  test_result boolean NOT NULL,
  trail int,
  mei_query text,
  current_stage int,
  store_id varchar(50),
  rework_number int);

-- The defect catalogue the defect form lists; codes are two digits each.
CREATE TABLE lmview_defects (
  defect_id serial PRIMARY KEY,
  defect_description varchar(255) NOT NULL,
  defect_catecory varchar(100) NOT NULL,
  defect_catecory_code int NOT NULL,
  defect_subcode int NOT NULL,
  defect_injection_stage varchar(100) NOT NULL,
  defect_injection_stage_code int NOT NULL,
  remark varchar(300) NOT NULL DEFAULT '');

-- Defects found on a unit, with the stage and rework count at which they were found.
CREATE TABLE lmview_testing_defects (
  testing_defect_id serial PRIMARY KEY,
  lmview_test_record_id int NOT NULL,
  defect_id int NOT NULL REFERENCES lmview_defects,
  current_stage int NOT NULL,
  rework_number int NOT NULL,
  remarks varchar(300) NOT NULL DEFAULT '');

CREATE TABLE lmview_calibration_test_record (
  calibration_test_record_id serial PRIMARY KEY,
  lmview_test_record_id int NOT NULL,
  calibration_query text NOT NULL DEFAULT '',
  calibration_start_time timestamp NOT NULL,
  calibration_stop_time timestamp NOT NULL,
  calibration_result boolean NOT NULL DEFAULT false);

CREATE TABLE lmview_normal_test_after_calibration (
  lmview_normal_test_after_calibration_id serial PRIMARY KEY,
  calibration_test_record_id int NOT NULL,
  lmview_test_record_id int NOT NULL,
  normal_batch_start_time timestamp NOT NULL,
  normal_batch_stop_time timestamp NOT NULL,
  normal_batch_result boolean NOT NULL DEFAULT false);

CREATE TABLE lmview_ramp_test_record (
  ramp_test_record_id serial PRIMARY KEY,
  lmview_test_record_id int NOT NULL,
  ramp_test_skip boolean NOT NULL DEFAULT false,
  ramp_test_start_time timestamp NOT NULL,
  ramp_test_stop_time timestamp NOT NULL,
  error_in_temp_measurement int NOT NULL DEFAULT 0,
  error_in_rm_measurement int NOT NULL DEFAULT 0,
  error_in_bettery int NOT NULL DEFAULT 0,
  error_in_communication int NOT NULL DEFAULT 0,
  ramp_test_result boolean NOT NULL DEFAULT false);

CREATE TABLE lmview_7day_test_record (
  day7_test_record_id serial PRIMARY KEY,
  lmview_test_record_id int NOT NULL,
  day7_test_skip boolean NOT NULL DEFAULT false,
  day7_test_start_time timestamp NOT NULL,
  day7_test_stop_time timestamp NOT NULL,
  error_in_temp_measurement int NOT NULL DEFAULT 0,
  error_in_rm_measurement int NOT NULL DEFAULT 0,
  error_in_bettery int NOT NULL DEFAULT 0,
  error_in_communication int NOT NULL DEFAULT 0,
  day7_result boolean NOT NULL DEFAULT false,
  bettery_voltage_after_day7_test double precision NOT NULL DEFAULT 0);

-- Every final MEI written to a unit: "<product code> - <serial>", the frame sent, the work order.
CREATE TABLE lmview_final_mei (
  lmview_final_mei_id serial PRIMARY KEY,
  final_serial_number varchar(50) NOT NULL,
  lmview_test_record_id int NOT NULL,
  final_mei_query text NOT NULL DEFAULT '',
  final_mei_datetime timestamp NOT NULL,
  workoder_number varchar(50) NOT NULL DEFAULT '');

-- The reference standards a calibration certificate names (all rows, each table as stored): the
-- humidity standards, the reference instruments for temperature and the reference sensors.
CREATE TABLE lmview_calibration_rh (
  calibration_rh_id serial PRIMARY KEY,
  standard_humidity double precision NOT NULL,
  standard varchar(100) NOT NULL,
  uncertainty varchar(20) NOT NULL);

CREATE TABLE lmview_calibration_temp_device (
  calibration_temp_device_id serial PRIMARY KEY,
  instrument varchar(100) NOT NULL,
  serial_number varchar(50) NOT NULL,
  certificate_number varchar(50) NOT NULL,
  valid_till date NOT NULL);

CREATE TABLE lmview_calibration_temp_sensor (
  calibration_temp_sensor_id serial PRIMARY KEY,
  set_point double precision NOT NULL,
  reference_sensor varchar(100) NOT NULL,
  uncertainty varchar(20) NOT NULL);

-- Seed rows.
INSERT INTO lmview_stage (stage_id, stage_name) VALUES
  (1, 'MEI'), (2, 'Jobcard'), (3, 'Calibration'), (4, 'Normal Batch'),
  (5, 'Ramp Test'), (6, '7day Test'), (7, 'Final Mei Info');

INSERT INTO lmview_lock (lock_id, lock_flag) VALUES (1, false);

INSERT INTO lmview_calibration_certificate (certificte_id, certificte_count) VALUES (1, 0);

INSERT INTO lmview_calibration_rh (standard_humidity, standard, uncertainty) VALUES
  (11.3, 'Lithium chloride, saturated salt solution', '0.3 %RH'),
  (33.0, 'Magnesium chloride, saturated salt solution', '0.2 %RH'),
  (75.3, 'Sodium chloride, saturated salt solution', '0.2 %RH');

INSERT INTO lmview_calibration_temp_device (instrument, serial_number, certificate_number, valid_till) VALUES
  ('Temperature calibration bath', 'TB-0001', 'CAL-TB-0001', '2099-12-31'),
  ('Reference thermometer', 'RT-0001', 'CAL-RT-0001', '2099-12-31');

INSERT INTO lmview_calibration_temp_sensor (set_point, reference_sensor, uncertainty) VALUES
  (-20, 'PT100 reference probe', '0.1 C'),
  (0, 'PT100 reference probe', '0.1 C'),
  (25, 'PT100 reference probe', '0.1 C'),
  (50, 'PT100 reference probe', '0.1 C');

INSERT INTO lmview_defects (defect_description, defect_catecory, defect_catecory_code, defect_subcode,
                            defect_injection_stage, defect_injection_stage_code) VALUES
  ('Dry solder joint', 'Soldering', 1, 1, 'PCB assembly', 1),
  ('Solder bridge', 'Soldering', 1, 2, 'PCB assembly', 1),
  ('Component missing', 'Component', 2, 1, 'PCB assembly', 1),
  ('Wrong component value', 'Component', 2, 2, 'PCB assembly', 1),
  ('Display segments missing', 'Display', 3, 1, 'Final assembly', 2),
  ('Display not working', 'Display', 3, 2, 'Final assembly', 2),
  ('Battery voltage low', 'Battery', 4, 1, 'Final assembly', 2),
  ('Temperature reading out of limit', 'Sensor', 5, 1, 'Testing', 3),
  ('RH reading out of limit', 'Sensor', 5, 2, 'Testing', 3),
  ('Device not communicating', 'Communication', 6, 1, 'Testing', 3),
  ('Enclosure damaged', 'Enclosure', 7, 1, 'Final assembly', 2);
