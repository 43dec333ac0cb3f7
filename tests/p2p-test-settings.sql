-- The P2P schedulers' intervals for the tests (build-and-test.sh applies this to both P2P data stores after loading
-- them): short enough for a test to wait for each scheduler's result. The partner still delivers its responses once a
-- minute (setting 8), so a received message's response waits in its queue for a while.
UPDATE p2p.Setting SET Value = '15' WHERE SettingId IN (6, 7, 13);
UPDATE p2p.Setting SET Value = '30' WHERE SettingId IN (16, 25);
