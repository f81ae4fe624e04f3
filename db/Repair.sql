-- 报修系统数据库 Repair：表结构与初始数据（SQL Server T-SQL）

CREATE TABLE SOLLAZO_Config (
    cg_id uniqueidentifier NOT NULL PRIMARY KEY,
    cg_index int IDENTITY(1,1) NOT NULL,
    cg_title nvarchar(255) NULL,
    cg_content ntext NULL,
    cg_cdate datetime NULL,
    cg_udate datetime NULL
);

CREATE TABLE SOLLAZO_User (
    u_id uniqueidentifier NOT NULL PRIMARY KEY,
    u_index int IDENTITY(1,1) NOT NULL,
    u_name nvarchar(255) NULL,
    u_user nvarchar(50) NULL,
    u_pass nvarchar(255) NULL,
    u_sex nvarchar(10) NULL,
    u_beiginDate datetime NULL,
    u_phone nvarchar(50) NULL,
    u_email nvarchar(50) NULL,
    u_idNumber nvarchar(50) NULL,
    u_address nvarchar(255) NULL,
    u_verify int NULL,
    u_islogin bit NULL,
    u_cdate datetime NULL,
    u_udate datetime NULL
);

CREATE TABLE SOLLAZO_Leader (
    l_id uniqueidentifier NOT NULL PRIMARY KEY,
    l_index int IDENTITY(1,1) NOT NULL,
    l_number nvarchar(50) NULL,
    l_name nvarchar(50) NULL,
    l_user nvarchar(50) NULL,
    l_pass nvarchar(255) NULL,
    l_sex nvarchar(10) NULL,
    l_beginDate datetime NULL,
    l_phone nvarchar(50) NULL,
    l_idNumber nvarchar(50) NULL,
    l_address nvarchar(255) NULL,
    l_email nvarchar(50) NULL,
    l_specialty nvarchar(255) NULL,
    l_note nvarchar(500) NULL,
    l_cdate datetime NULL,
    l_udate datetime NULL
);

CREATE TABLE SOLLAZO_SystemAdmin (
    sa_id uniqueidentifier NOT NULL PRIMARY KEY,
    sa_index int IDENTITY(1,1) NOT NULL,
    sa_name nvarchar(50) NULL,
    sa_user nvarchar(50) NULL,
    sa_pass nvarchar(255) NULL,
    sa_cdate datetime NULL,
    sa_udate datetime NULL,
    sa_note nvarchar(255) NULL
);

CREATE TABLE SOLLAZO_Repair (
    r_id uniqueidentifier NOT NULL PRIMARY KEY,
    r_uid uniqueidentifier NOT NULL,
    r_index int IDENTITY(1,1) NOT NULL,
    r_title nvarchar(255) NULL,
    r_priority int NULL,
    r_linkMan nvarchar(50) NULL,
    r_phone nvarchar(50) NULL,
    r_address nvarchar(50) NULL,
    r_description nvarchar(500) NULL,
    r_lid uniqueidentifier NULL,
    r_state int NULL,
    r_evaluation int NULL,
    r_speed int NULL,
    r_attitude int NULL,
    r_quality int NULL,
    r_eContent nvarchar(255) NULL,
    r_edate datetime NULL,
    r_cdate datetime NULL,
    r_udate datetime NULL,
    CONSTRAINT FK_SOLLAZO_Repair_User FOREIGN KEY (r_uid) REFERENCES SOLLAZO_User (u_id),
    CONSTRAINT FK_SOLLAZO_Repair_Leader FOREIGN KEY (r_lid) REFERENCES SOLLAZO_Leader (l_id)
);

CREATE TABLE SOLLAZO_RepairPhoto (
    rp_id uniqueidentifier NOT NULL PRIMARY KEY,
    rp_path nvarchar(255) NULL,
    rp_rid uniqueidentifier NOT NULL,
    rp_cdate datetime NULL,
    CONSTRAINT FK_SOLLAZO_RepairPhoto_Repair FOREIGN KEY (rp_rid) REFERENCES SOLLAZO_Repair (r_id) ON DELETE CASCADE
);

CREATE TABLE SOLLAZO_Process (
    p_id uniqueidentifier NOT NULL PRIMARY KEY,
    p_index int IDENTITY(1,1) NOT NULL,
    p_rid uniqueidentifier NOT NULL,
    p_process nvarchar(255) NULL,
    p_discription nvarchar(1000) NULL,
    p_cdate datetime NULL,
    p_udate datetime NULL,
    CONSTRAINT FK_SOLLAZO_Process_Repair FOREIGN KEY (p_rid) REFERENCES SOLLAZO_Repair (r_id) ON DELETE CASCADE
);

CREATE TABLE SOLLAZO_Reassigned (
    rd_id uniqueidentifier NOT NULL PRIMARY KEY,
    rd_index int IDENTITY(1,1) NOT NULL,
    rd_rid uniqueidentifier NOT NULL,
    rd_lid uniqueidentifier NULL,
    rd_state int NULL,
    rd_why nvarchar(500) NULL,
    rd_cdate datetime NULL,
    rd_udate datetime NULL,
    CONSTRAINT FK_SOLLAZO_Reassigned_Repair FOREIGN KEY (rd_rid) REFERENCES SOLLAZO_Repair (r_id) ON DELETE CASCADE
);

CREATE TABLE SOLLAZO_Cost (
    c_id uniqueidentifier NOT NULL PRIMARY KEY,
    c_rid uniqueidentifier NOT NULL,
    c_index int IDENTITY(1,1) NOT NULL,
    c_class int NULL,
    c_amounts decimal(18,2) NULL,
    c_info nvarchar(255) NULL,
    c_details nvarchar(500) NULL,
    c_cdate datetime NULL,
    c_udate datetime NULL,
    CONSTRAINT FK_SOLLAZO_Cost_Repair FOREIGN KEY (c_rid) REFERENCES SOLLAZO_Repair (r_id) ON DELETE CASCADE
);

CREATE TABLE SOLLAZO_Leave (
    le_id uniqueidentifier NOT NULL PRIMARY KEY,
    le_title nvarchar(50) NULL,
    le_uid uniqueidentifier NULL,
    le_phone nvarchar(50) NULL,
    le_name nvarchar(50) NULL,
    le_time1 datetime NULL,
    le_time2 datetime NULL,
    le_remark nvarchar(200) NULL,
    le_index int IDENTITY(1,1) NOT NULL,
    le_cdate datetime NULL,
    le_udate datetime NULL
);

-- 系统配置（ID与SOLLAZO_Config_BLL一致）
INSERT INTO SOLLAZO_Config (cg_id, cg_title, cg_content, cg_cdate, cg_udate) VALUES
    ('b7bd7df3-2cc7-4e3a-aea4-e4f8ce6b77f9', N'报修须知', N'请如实填写报修标题、地址、联系人和联系电话，提交后请等待分派维修负责人。', '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO SOLLAZO_Config (cg_id, cg_title, cg_content, cg_cdate, cg_udate) VALUES
    ('7a698967-40df-4150-910b-b4766a21989d', N'评价须知', N'维修完成后请对维修速度、服务态度和维修质量作出评价。', '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO SOLLAZO_Config (cg_id, cg_title, cg_content, cg_cdate, cg_udate) VALUES
    ('af45b9da-fe9e-4797-ba4a-150e19f8ef76', N'负责人须知', N'请及时处理分派给您的报修申请，并如实记录处理过程和费用。', '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO SOLLAZO_Config (cg_id, cg_title, cg_content, cg_cdate, cg_udate) VALUES
    ('75dca741-5b07-4c93-b16a-f6752bfea733', N'注册须知', N'请填写真实的个人信息，注册后需等待管理员审核通过方可登录。', '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO SOLLAZO_Config (cg_id, cg_title, cg_content, cg_cdate, cg_udate) VALUES
    ('5bde9076-5414-4d48-8678-ccf3cb687526', N'首页图片', N'/control/upload/banner/banner.png', '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO SOLLAZO_Config (cg_id, cg_title, cg_content, cg_cdate, cg_udate) VALUES
    ('53abeaca-fcbd-4e69-a54d-1616ce642e43', N'页脚信息', N'报修系统 版权所有', '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO SOLLAZO_Config (cg_id, cg_title, cg_content, cg_cdate, cg_udate) VALUES
    ('d16ebbf1-ddb3-4a5e-b209-99b7e1409473', N'二维码图片', N'/control/upload/rcode/rcode.png', '2024-01-01 00:00:00', '2024-01-01 00:00:00');

-- 系统管理员：admin / admin（重置密码答案 repair）
INSERT INTO SOLLAZO_SystemAdmin (sa_id, sa_name, sa_user, sa_pass, sa_cdate, sa_udate, sa_note) VALUES
    ('2b1c5e6f-7a8d-4e9f-9a0b-1c2d3e4f5a6b', N'系统管理员', N'admin', N'014be7265765ab61', '2024-01-01 00:00:00', '2024-01-01 00:00:00', N'repair');
