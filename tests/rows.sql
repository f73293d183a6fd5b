TRUNCATE ClientMaster, ConnectionLog;
INSERT INTO ClientMaster VALUES ('C001', 'G1'), ('C002', 'G2');
INSERT INTO ConnectionLog SELECT 'C001', 'G1', '10.0.0.' || i, 'Login', CURRENT_DATE + i * interval '1 minute' FROM generate_series(1, 15) i;
INSERT INTO ConnectionLog VALUES ('C001', 'G1', '10.0.1.1', 'Logout', CURRENT_DATE - interval '1 hour'),
    ('C002', 'G2', '10.0.2.1', 'Login', CURRENT_DATE + interval '1 hour');
