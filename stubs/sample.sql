-- A small sample election for db/schema.sql, read by the stand-in results feed's sample-reports.txt:
-- one hub, an event dated today, its totals contest (one choice per party) and three ridings
-- (feed ids 101, 102, 103), the second with two IND candidates.
INSERT INTO sr_users_hub (ID, hub_name) VALUES (1, 'Sample Hub');
INSERT INTO elc_event (id, name, hubID, date) VALUES (1, 'General Election', 1, CURDATE());
INSERT INTO elc_party (ID, nameShort) VALUES (1, 'LIB'), (2, 'CON'), (3, 'NDP'), (4, 'IND');
INSERT INTO elc_contest (ID, eventID, datafeedID) VALUES (1, 1, NULL), (2, 1, 101), (3, 1, 102), (4, 1, 103);
INSERT INTO elc_candidate (id, partyID, lastName) VALUES
  (1, 1, 'Liberal'), (2, 2, 'Conservative'), (3, 3, 'New Democratic'), (4, 4, 'Independent'),
  (11, 1, 'Abbott'), (12, 2, 'Baker'), (13, 3, 'Carter'),
  (21, 1, 'Dunn'), (22, 2, 'Ellis'), (23, 3, 'Fraser'), (24, 4, 'Grant'), (25, 4, 'Adams'),
  (31, 1, 'Hill'), (32, 2, 'Irwin'), (33, 3, 'Jones');
INSERT INTO elc_choice (ID, contestID, candidateID, datafeedID) VALUES
  (1, 1, 1, 1), (2, 1, 2, 2), (3, 1, 3, 3), (4, 1, 4, 4),
  (11, 2, 11, 1), (12, 2, 12, 2), (13, 2, 13, 3),
  (21, 3, 21, 1), (22, 3, 22, 2), (23, 3, 23, 3), (24, 3, 24, 4), (25, 3, 25, 4),
  (31, 4, 31, 1), (32, 4, 32, 2), (33, 4, 33, 3);
