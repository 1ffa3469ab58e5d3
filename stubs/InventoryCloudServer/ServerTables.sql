-- Stand-in for the tenant's InventoryCloud server: its own tables, kept beside the program's schema in the store
-- and never sent to the device.

-- Who may log on: password, role (roles, role_privilege, role_sites) and working sites ('' or site ids "1,2").
CREATE TABLE accounts (user_id nvarchar(40) NOT NULL PRIMARY KEY, user_logon nvarchar(50) NOT NULL, password nvarchar(100) NOT NULL, role_id int NOT NULL, working_sites nvarchar(255) NOT NULL);

-- Registered devices: one name per device UUID.
CREATE TABLE devices (device_uuid nvarchar(100) NOT NULL PRIMARY KEY, device_name nvarchar(100) NOT NULL, device_type nvarchar(50), device_category nvarchar(100), registered_date datetime);

-- Bearer tokens handed out by log-on and refresh; expires_ticks is the UTC expiry in DateTime ticks.
CREATE TABLE tokens (token nvarchar(64) NOT NULL PRIMARY KEY, user_id nvarchar(40) NOT NULL, expires_ticks integer NOT NULL);

-- Server settings by name (supported_app_version, newest_app_version).
CREATE TABLE settings (name nvarchar(50) NOT NULL PRIMARY KEY, value nvarchar(255));

-- One row per change of a synced table (filled by triggers); row_version is the store's row version.
CREATE TABLE change_log (row_version INTEGER PRIMARY KEY AUTOINCREMENT, table_name nvarchar(50) NOT NULL, key1 int, key2 int, key3 int, sync_status int NOT NULL);

-- The tenant's orders (order_type_id 1 purchase order, 8 pick order; order_status_id an OrderStatusEnum value).
CREATE TABLE server_orders (order_id int NOT NULL PRIMARY KEY, order_type_id int NOT NULL, order_number nvarchar(50) NOT NULL, order_status_id int NOT NULL, order_priority_id int NOT NULL, supplier_id int NOT NULL, customer_id int NOT NULL, date_due datetime);
CREATE TABLE server_order_lines (order_line_id int NOT NULL PRIMARY KEY, order_id int NOT NULL, item_id int NOT NULL, quantity_requested float NOT NULL, quantity_complete float NOT NULL, uom_id int NOT NULL, kit_order_line_id int NOT NULL, item_price float NOT NULL);

-- The last serial number generated for an item with automatic serial numbers.
CREATE TABLE serial_counters (item_id int NOT NULL PRIMARY KEY, last_number int NOT NULL);

-- What is checked out to a customer or supplier: one row per check-out, the item, the location and stock trackby_id
-- it left, the quantity still out, the due date and the signature of the check-out (0: none).
CREATE TABLE checkouts (checkout_id int NOT NULL PRIMARY KEY, item_id int NOT NULL, location_id int NOT NULL, trackby_id int NOT NULL, customer_id int NOT NULL, supplier_id int NOT NULL, quantity float NOT NULL, due_date datetime, signature_id int NOT NULL);
