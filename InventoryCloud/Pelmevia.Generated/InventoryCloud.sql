-- InventoryCloud device database (InventoryCloud.sdf): one table for every Pelmevia.Generated table class,
-- columns and keys as the classes declare them, in SQL Server Compact types: int, float (decimals), datetime,
-- nvarchar / ntext (text), nchar(1) (the T/F and 1/0 flags), image (bytes).
-- Statements end with a semicolon and hold none inside, so the file can be split on it.

CREATE TABLE audit_window (
    audit_window_id int,
    audit_window_name nvarchar(100),
    audit_window_desc nvarchar(255),
    audit_window_start_date datetime,
    audit_window_end_date datetime,
    PRIMARY KEY (audit_window_id)
);

CREATE TABLE audit_window_site (
    audit_window_id int,
    site_id int,
    PRIMARY KEY (audit_window_id, site_id)
);

CREATE TABLE category (
    category_id int,
    category_description nvarchar(255),
    guid nvarchar(50),
    sync_status int,
    created_by_user_id int,
    PRIMARY KEY (category_id)
);

CREATE TABLE customers (
    customer_id int,
    customer_number nvarchar(100),
    customer_first_name nvarchar(100),
    customer_last_name nvarchar(100),
    company_name nvarchar(100),
    guid nvarchar(50),
    sync_status int,
    created_by_user_id int,
    PRIMARY KEY (customer_id)
);

CREATE TABLE DCF (
    DCF_id int,
    form_id int,
    DCF_type_id int,
    DCF_label nvarchar(100),
    DCF_data_type int,
    DCF_required nchar(1),
    DCF_visible nchar(1),
    DCF_decimal_place int,
    DCF_first_as_default nchar(1),
    DCF_allow_other_value nchar(1),
    PRIMARY KEY (DCF_id)
);

CREATE TABLE DCF_asset_types (
    DCF_id int,
    asset_type_id int,
    PRIMARY KEY (DCF_id, asset_type_id)
);

CREATE TABLE DCF_pick_list_value (
    DCFplv_id int,
    DCF_id int,
    DCF_plv_value nvarchar(255),
    DCFplv_display_order int,
    PRIMARY KEY (DCFplv_id)
);

CREATE TABLE DCF_value (
    DCF_id int,
    DCF_value_association_id int,
    DCF_text_value nvarchar(255),
    DCF_number_value int,
    DCF_date_value datetime,
    sync_status int,
    guid nvarchar(50),
    PRIMARY KEY (DCF_id, DCF_value_association_id)
);

CREATE TABLE employees (
    employee_id int,
    employee_number nvarchar(100),
    employee_first_name nvarchar(100),
    employee_last_name nvarchar(100),
    sync_status int,
    PRIMARY KEY (employee_id)
);

CREATE TABLE features (
    feature_id int,
    PRIMARY KEY (feature_id)
);

CREATE TABLE item (
    item_id int,
    item_type_id int,
    item_number nvarchar(100),
    item_alter_number nvarchar(100),
    item_description nvarchar(255),
    category_id int,
    manufacturer_id int,
    item_checkout_length int,
    item_cost float,
    container_type int,
    has_picture nchar(1),
    auto_serial_number nchar(1),
    serial_number_format nvarchar(100),
    guid nvarchar(50),
    sync_status int,
    base_uom_id int,
    PRIMARY KEY (item_id)
);

CREATE TABLE item_bom (
    item_bom_id int,
    item_id int,
    sub_item_id int,
    sub_item_qty float,
    PRIMARY KEY (item_bom_id)
);

CREATE TABLE item_inventory (
    item_id int,
    location_id int,
    trackby_id int,
    container_trackby_id int,
    total_qty float,
    checkout_qty float,
    PRIMARY KEY (item_id, location_id, trackby_id)
);

CREATE TABLE item_primary_location (
    item_id int,
    site_id int,
    location_id int,
    PRIMARY KEY (item_id, location_id)
);

CREATE TABLE item_supplier (
    item_id int,
    supplier_id int,
    supplier_sku nvarchar(50),
    supplier_price float,
    uom_id int,
    PRIMARY KEY (item_id, supplier_id, uom_id)
);

CREATE TABLE item_trackby_type (
    item_id int,
    trackby_type_id int,
    guid nvarchar(50),
    sync_status int,
    PRIMARY KEY (item_id, trackby_type_id)
);

CREATE TABLE labels (
    form_id int,
    field nvarchar(100),
    label nvarchar(255),
    required nchar(1),
    visible nchar(1),
    field_length int,
    PRIMARY KEY (form_id, field)
);

CREATE TABLE language_strings (
    msg_label nvarchar(100),
    msg_text ntext,
    PRIMARY KEY (msg_label)
);

CREATE TABLE locations (
    location_id int,
    location_code nvarchar(100),
    site_id int,
    location_sequence float,
    location_zone float,
    location_sellable int,
    guid nvarchar(50),
    sync_status int,
    created_by_user_id int,
    PRIMARY KEY (location_id)
);

CREATE TABLE manufacturers (
    manufacturer_id int,
    manufacturer_name nvarchar(100),
    guid nvarchar(50),
    sync_status int,
    created_by_user_id int,
    PRIMARY KEY (manufacturer_id)
);

CREATE TABLE notes (
    note_id int,
    note_date datetime,
    note_text ntext,
    note_user_id int,
    guid nvarchar(50),
    sync_status int,
    PRIMARY KEY (note_id)
);

CREATE TABLE order_line (
    order_line_id int,
    order_id int,
    item_id int,
    quantity_requested float,
    quantity_complete float,
    uom_id int,
    kit_order_line_id int,
    guid nvarchar(50),
    sync_status int,
    item_price float,
    PRIMARY KEY (order_line_id)
);

CREATE TABLE order_priority (
    order_priority_id int,
    order_priority_text_label nvarchar(100),
    priority_sequence int,
    PRIMARY KEY (order_priority_id)
);

CREATE TABLE orders (
    order_id int,
    order_type_id int,
    order_number nvarchar(100),
    order_priority_id int,
    date_due datetime,
    supplier_id int,
    PRIMARY KEY (order_id)
);

CREATE TABLE parms (
    sync_date datetime,
    data_version bigint,
    default_site_id int,
    to_site_id int,
    audit_on nchar(1),
    allow_over_receive nchar(1),
    allow_over_pick nchar(1),
    decimal_place int,
    cost_decimal_place int,
    require_signature nvarchar(10),
    max_delta_download_windows int,
    max_query_size int,
    perform_blind_audit nchar(1),
    hide_cost nchar(1)
);

CREATE TABLE reason_adjust (
    reason_id int,
    sort_order int,
    adjust_code nvarchar(30),
    adjust_reason int,
    PRIMARY KEY (reason_id)
);

CREATE TABLE role_privilege (
    role_id int,
    form_id int,
    privilege_type_id int,
    PRIMARY KEY (role_id, form_id, privilege_type_id)
);

CREATE TABLE role_sites (
    role_id int,
    site_id int,
    PRIMARY KEY (role_id, site_id)
);

CREATE TABLE roles (
    role_id int,
    role_access_all_sites nchar(1),
    role_access_all_asset_types nchar(1),
    role_access_new_sites nchar(1),
    role_access_new_asset_types nchar(1),
    PRIMARY KEY (role_id)
);

CREATE TABLE signature (
    signature image,
    signed_by nvarchar(100),
    record_status int,
    signature_id int,
    guid nvarchar(50),
    sync_status int,
    PRIMARY KEY (signature_id, record_status)
);

CREATE TABLE sites (
    site_id int,
    site_name nvarchar(100),
    PRIMARY KEY (site_id)
);

CREATE TABLE suppliers (
    supplier_id int,
    supplier_number nvarchar(100),
    supplier_name nvarchar(100),
    guid nvarchar(50),
    sync_status int,
    created_by_user_id int,
    PRIMARY KEY (supplier_id)
);

CREATE TABLE temp_customer (
    customer_number nvarchar(100)
);

CREATE TABLE temp_kit (
    item_number nvarchar(100),
    total_qty float,
    proc_qty float,
    PRIMARY KEY (item_number)
);

CREATE TABLE temp_location (
    location_code nvarchar(100),
    site_id int,
    new_record_ind nchar(1)
);

CREATE TABLE temp_trackbys (
    id int,
    item_number nvarchar(100),
    location_code nvarchar(100),
    site_id int,
    date_code nvarchar(100),
    po nvarchar(100),
    pallet nvarchar(100),
    lot nvarchar(100),
    serial_number nvarchar(100),
    quantity float
);

CREATE TABLE temp_trans (
    id int,
    user_id nvarchar(50),
    item_number nvarchar(100),
    location_id int,
    container_trackby_id int,
    trans_date datetime,
    trans_type int,
    trans_qty float,
    trans_cost float,
    customer_id int,
    supplier_id int,
    trackby_id int,
    other_location_id int,
    other_container_id int,
    reason_id int,
    calc_method int,
    request_number nvarchar(100),
    order_id int,
    signature_id int,
    due_date datetime,
    other_id int,
    PRIMARY KEY (id)
);

CREATE TABLE trackby_type (
    trackby_type_id int,
    trackby_type_name nvarchar(100),
    all_trans_type nvarchar(100),
    max_allow_qty float,
    DCF_id int,
    PRIMARY KEY (trackby_type_id)
);

CREATE TABLE trackbys (
    trackby_id int,
    item_id int,
    trackby_type_id int,
    trackby_value nvarchar(100),
    guid nvarchar(50),
    sync_status int,
    PRIMARY KEY (trackby_id)
);

CREATE TABLE trans (
    id int,
    user_id nvarchar(50),
    item_id int,
    location_id int,
    container_trackby_id int,
    trans_date datetime,
    trans_type int,
    trans_qty float,
    trans_cost float,
    customer_id int,
    supplier_id int,
    trackby_id int,
    order_id int,
    other_location_id int,
    other_container_id int,
    reason_id int,
    calc_method int,
    request_number nvarchar(100),
    signature_id int,
    due_date datetime,
    other_id nvarchar(50),
    guid nvarchar(50),
    sync_status int,
    PRIMARY KEY (id)
);

CREATE TABLE uom (
    uom_id int,
    uom_name nvarchar(100),
    uom_abbreviation nvarchar(50),
    uom_discrete nchar(1),
    uom_type_id int,
    PRIMARY KEY (uom_id)
);

CREATE TABLE uom_conversion (
    uom_id int,
    related_uom_id int,
    uom_conversion_factor float,
    PRIMARY KEY (uom_id, related_uom_id)
);

CREATE TABLE users (
    user_id nvarchar(50),
    user_logon nvarchar(100),
    password nvarchar(255),
    role_id int,
    PRIMARY KEY (user_id)
);
