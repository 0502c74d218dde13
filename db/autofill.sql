-- Database of the AutoFill program: every table, view and procedure MySqlHelper uses.
-- Load as root: mysql < db/autofill.sql  (stubs/start.sh does it when the database is missing)
-- Result codes:
--   af_register_user        o_result: 1 registered, 2 wrong or expired auth code, 3 account exists
--   af_update_user_password o_result: 1 changed, 2 wrong or expired auth code, 3 no such account
--   af_allow_admin_login    o_login_id: new af_admin_login id, 0 when login_num logins are in use
--   af_create_user_order2   o_return_code: 1 created, 2 order number exists, 3 no such vip type or account
--   af_update_user_order2   o_vue_date: new due_date 'YYYY-MM-DD HH:MM', '' when no unpaid order has that number
--   af_set_user_script_log  o_return_code: 1 counted, 0 no such account
-- An auth code is valid for the seconds the caller passes and is used up by a successful call.
CREATE DATABASE IF NOT EXISTS autofill CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'autofill'@'localhost' IDENTIFIED BY 'autofill';
CREATE USER IF NOT EXISTS 'autofill'@'127.0.0.1' IDENTIFIED BY 'autofill';
GRANT ALL ON autofill.* TO 'autofill'@'localhost', 'autofill'@'127.0.0.1';
USE autofill;

CREATE TABLE af_admin (id INT AUTO_INCREMENT PRIMARY KEY, account VARCHAR(100) NOT NULL UNIQUE,
  password CHAR(32), name VARCHAR(50), phone VARCHAR(20), email VARCHAR(100), status INT DEFAULT 1,
  login_num INT DEFAULT 1, vip_type VARCHAR(20), vip_class VARCHAR(20), due_date DATETIME,
  user_num INT DEFAULT 1, finish_count INT DEFAULT 0, recharge_times INT DEFAULT 0,
  login_time INT, login_count INT DEFAULT 0, sys_version VARCHAR(20), create_time INT);
CREATE TABLE af_admin_login (id INT AUTO_INCREMENT PRIMARY KEY, admin_id INT, ip VARCHAR(50),
  mac VARCHAR(50), login_time INT, alive_time INT, KEY (admin_id));
CREATE TABLE af_auth_code (id INT AUTO_INCREMENT PRIMARY KEY, email VARCHAR(100), auth_code VARCHAR(10),
  create_time INT, KEY (email));
CREATE TABLE af_email_sender (id INT AUTO_INCREMENT PRIMARY KEY, server_type VARCHAR(20),
  server_name VARCHAR(50), port INT, is_ssl CHAR(1), sender VARCHAR(100), name VARCHAR(50),
  auth_code VARCHAR(100), smtp_server VARCHAR(100));
CREATE TABLE af_setup (id INT AUTO_INCREMENT PRIMARY KEY, stype VARCHAR(20), skey VARCHAR(50),
  svalue TEXT, UNIQUE (stype, skey));
CREATE TABLE af_suggestion (id INT AUTO_INCREMENT PRIMARY KEY, content TEXT, admin_id INT,
  create_time INT, create_by VARCHAR(50));
CREATE TABLE af_sys_bug (id INT AUTO_INCREMENT PRIMARY KEY, bug_type VARCHAR(200), bug_desc TEXT,
  admin_id INT, bug_date DATETIME, create_time INT);
CREATE TABLE af_sys_log (id INT AUTO_INCREMENT PRIMARY KEY, log_type VARCHAR(50), log_desc TEXT,
  admin_id INT, log_date DATETIME, create_time INT);
CREATE TABLE af_user_script (id INT AUTO_INCREMENT PRIMARY KEY, script_type VARCHAR(10),
  script_name VARCHAR(200), script_content MEDIUMTEXT, admin_id INT, create_time INT, update_time INT,
  KEY (admin_id));
CREATE TABLE af_user_script_log (id INT AUTO_INCREMENT PRIMARY KEY, admin_id INT, script_class VARCHAR(20),
  script_path VARCHAR(500), run_count INT DEFAULT 1, create_time INT, update_time INT, KEY (admin_id));
CREATE TABLE af_vip_type (id INT AUTO_INCREMENT PRIMARY KEY, vip_type VARCHAR(20), type_name VARCHAR(50),
  price INT, days INT, login_num INT DEFAULT 1, vip_class VARCHAR(20), seq INT, status CHAR(1));
-- amount in yuan; status NULL = unpaid, 'Y' = paid
CREATE TABLE af_order (id INT AUTO_INCREMENT PRIMARY KEY, net_order_no VARCHAR(64) UNIQUE, admin_id INT,
  order_type VARCHAR(20), pay_type VARCHAR(20), amount INT, pay_url VARCHAR(500), login_num INT,
  comment VARCHAR(500), status CHAR(1), create_time INT, pay_time INT);
CREATE TABLE af_qna (id INT AUTO_INCREMENT PRIMARY KEY, category VARCHAR(50), question VARCHAR(500),
  answer TEXT, seq INT);

CREATE VIEW af_admin_v AS SELECT a.id, a.account, a.name, a.phone, a.email, a.status, a.login_num,
  IF(a.due_date > NOW(), 'Y', 'N') is_vip,
  IF(EXISTS (SELECT 1 FROM af_admin_login l WHERE l.admin_id = a.id), 'Y', 'N') is_logged,
  a.vip_type, a.vip_class, DATE_FORMAT(a.due_date, '%Y-%m-%d %H:%i') due_date,
  IFNULL(a.user_num, 1) user_num, IFNULL(a.finish_count, 0) finish_count,
  IFNULL(a.recharge_times, 0) recharge_times, a.login_time, a.login_count, a.create_time
  FROM af_admin a;
CREATE VIEW af_user_script_v AS SELECT id, script_type, script_name, admin_id, create_time, update_time
  FROM af_user_script;
CREATE VIEW af_email_sender_v AS SELECT server_type, server_name, port, is_ssl, sender, name, auth_code,
  smtp_server FROM af_email_sender;

DELIMITER //
CREATE PROCEDURE af_set_auth_code(IN p_email VARCHAR(100), OUT o_auth_code VARCHAR(10))
BEGIN
  SET o_auth_code = LPAD(FLOOR(RAND() * 1000000), 6, '0');
  DELETE FROM af_auth_code WHERE email = LOWER(TRIM(p_email));
  INSERT INTO af_auth_code(email, auth_code, create_time) VALUES(LOWER(TRIM(p_email)), o_auth_code, UNIX_TIMESTAMP());
END//
CREATE FUNCTION af_use_auth_code(p_email VARCHAR(100), p_auth_code VARCHAR(10), p_seconds INT) RETURNS INT
BEGIN
  DELETE FROM af_auth_code WHERE email = p_email AND auth_code = TRIM(p_auth_code)
    AND create_time >= UNIX_TIMESTAMP() - p_seconds;
  RETURN ROW_COUNT() > 0;
END//
CREATE PROCEDURE af_register_user(IN p_auth_code VARCHAR(10), IN p_account VARCHAR(100), IN p_password VARCHAR(100),
  IN p_name VARCHAR(50), IN p_count_down_num INT, OUT o_result INT)
BEGIN
  DECLARE v_account VARCHAR(100) DEFAULT LOWER(TRIM(p_account));
  IF EXISTS (SELECT 1 FROM af_admin WHERE account = v_account) THEN SET o_result = 3;
  ELSEIF af_use_auth_code(v_account, p_auth_code, p_count_down_num) = 0 THEN SET o_result = 2;
  ELSE
    INSERT INTO af_admin(account, password, name, email, create_time)
      VALUES(v_account, MD5(p_password), p_name, v_account, UNIX_TIMESTAMP());
    SET o_result = 1;
  END IF;
END//
CREATE PROCEDURE af_update_user_password(IN p_auth_code VARCHAR(10), IN p_account VARCHAR(100),
  IN p_password VARCHAR(100), IN p_countdown_num INT, OUT o_result INT)
BEGIN
  DECLARE v_account VARCHAR(100) DEFAULT LOWER(TRIM(p_account));
  IF NOT EXISTS (SELECT 1 FROM af_admin WHERE account = v_account) THEN SET o_result = 3;
  ELSEIF af_use_auth_code(v_account, p_auth_code, p_countdown_num) = 0 THEN SET o_result = 2;
  ELSE
    UPDATE af_admin SET password = MD5(p_password) WHERE account = v_account;
    SET o_result = 1;
  END IF;
END//
-- login_num 1: the caller has agreed to take the account over, so every other login row goes
CREATE PROCEDURE af_allow_admin_login(IN p_admin_id INT, IN p_ip VARCHAR(50), IN p_mac VARCHAR(50), OUT o_login_id INT)
BEGIN
  DECLARE v_num INT DEFAULT (SELECT IFNULL(login_num, 1) FROM af_admin WHERE id = p_admin_id);
  IF v_num = 1 THEN DELETE FROM af_admin_login WHERE admin_id = p_admin_id; END IF;
  IF v_num IS NULL OR (SELECT COUNT(*) FROM af_admin_login WHERE admin_id = p_admin_id) >= v_num THEN
    SET o_login_id = 0;
  ELSE
    INSERT INTO af_admin_login(admin_id, ip, mac, login_time, alive_time)
      VALUES(p_admin_id, p_ip, p_mac, UNIX_TIMESTAMP(), UNIX_TIMESTAMP());
    SET o_login_id = LAST_INSERT_ID();
  END IF;
END//
CREATE PROCEDURE af_del_admin_login(IN p_login_id INT)
BEGIN
  DELETE FROM af_admin_login WHERE id = p_login_id;
END//
CREATE PROCEDURE af_create_user_order2(IN p_order_type VARCHAR(20), IN p_net_order_no VARCHAR(64), IN p_admin_id INT,
  IN p_pay_type VARCHAR(20), IN p_total_fee INT, IN p_pay_url VARCHAR(500), IN p_login_num INT,
  IN p_comment VARCHAR(500), OUT o_return_code INT)
BEGIN
  IF EXISTS (SELECT 1 FROM af_order WHERE net_order_no = p_net_order_no) THEN SET o_return_code = 2;
  ELSEIF NOT EXISTS (SELECT 1 FROM af_vip_type WHERE vip_type = p_order_type)
    OR NOT EXISTS (SELECT 1 FROM af_admin WHERE id = p_admin_id) THEN SET o_return_code = 3;
  ELSE
    INSERT INTO af_order(net_order_no, admin_id, order_type, pay_type, amount, pay_url, login_num, comment, create_time)
      VALUES(p_net_order_no, p_admin_id, p_order_type, p_pay_type, p_total_fee DIV 100, p_pay_url, p_login_num,
        p_comment, UNIX_TIMESTAMP());
    SET o_return_code = 1;
  END IF;
END//
-- Called when an order is paid: marks it paid and extends the member's due_date by the type's days
CREATE PROCEDURE af_update_user_order2(IN p_net_order_no VARCHAR(64), IN p_total_fee INT, IN p_comment VARCHAR(500),
  OUT o_vue_date VARCHAR(20))
BEGIN
  DECLARE v_admin_id INT;
  SET o_vue_date = '';
  SELECT admin_id INTO v_admin_id FROM af_order WHERE net_order_no = p_net_order_no AND status IS NULL;
  IF v_admin_id IS NOT NULL THEN
    UPDATE af_order SET status = 'Y', amount = p_total_fee DIV 100, comment = p_comment, pay_time = UNIX_TIMESTAMP()
      WHERE net_order_no = p_net_order_no;
    UPDATE af_admin a JOIN af_order o ON o.net_order_no = p_net_order_no JOIN af_vip_type t ON t.vip_type = o.order_type
      SET a.due_date = GREATEST(IFNULL(a.due_date, NOW()), NOW()) + INTERVAL t.days DAY, a.vip_type = t.vip_type,
        a.vip_class = t.vip_class, a.login_num = IFNULL(o.login_num, t.login_num), a.user_num = IFNULL(o.login_num, t.login_num),
        a.recharge_times = IFNULL(a.recharge_times, 0) + 1
      WHERE a.id = v_admin_id;
    SELECT DATE_FORMAT(due_date, '%Y-%m-%d %H:%i') INTO o_vue_date FROM af_admin WHERE id = v_admin_id;
  END IF;
END//
CREATE PROCEDURE af_set_user_script_log(IN p_admin_id INT, IN p_script_class VARCHAR(20), IN p_script_path VARCHAR(500),
  OUT o_return_code INT)
BEGIN
  SET o_return_code = 0;
  IF EXISTS (SELECT 1 FROM af_admin WHERE id = p_admin_id) THEN
    UPDATE af_user_script_log SET run_count = run_count + 1, update_time = UNIX_TIMESTAMP()
      WHERE admin_id = p_admin_id AND script_class = p_script_class AND script_path = p_script_path;
    IF ROW_COUNT() = 0 THEN
      INSERT INTO af_user_script_log(admin_id, script_class, script_path, create_time, update_time)
        VALUES(p_admin_id, p_script_class, p_script_path, UNIX_TIMESTAMP(), UNIX_TIMESTAMP());
    END IF;
    SET o_return_code = 1;
  END IF;
END//
DELIMITER ;

INSERT INTO af_setup(stype, skey, svalue) VALUES
 ('system', 'qna_url', 'http://www.vendor-site.example/index.php/Home/Index/qna.html'),
 ('system', 'user_url', 'http://www.vendor-site.example/index.php/Home/Index/user.html'),
 ('system', 'is_login_forbidden', 'N'),
 ('system', 'login_forbidden_warn', '系统维护中，暂停登录'),
 ('system', 'is_inform', 'N'),
 ('system', 'inform_msg', ''),
 ('system', 'execute_count_limit', '10'),
 ('system', 'email_sender', 'noreply@autofill.example'),
 ('login', 'user_forbidden_msg', '此账号已被禁止登录'),
 ('pay', 'pay_url', 'http://www.vendor-site.example/index.php/Home/Pay/index.html?order_no=');
INSERT INTO af_vip_type(vip_type, type_name, price, days, login_num, vip_class, seq, status) VALUES
 ('month', '月度会员', 30, 30, 1, 'personal', 1, 'A'),
 ('year', '年度会员', 200, 365, 1, 'personal', 2, 'A'),
 ('company', '企业会员', 1000, 365, 5, 'company', 3, 'A');
INSERT INTO af_email_sender(server_type, server_name, port, is_ssl, sender, name, auth_code, smtp_server) VALUES
 ('smtp', 'local', 25, 'N', 'noreply@autofill.example', 'AutoFill', '', 'localhost');
