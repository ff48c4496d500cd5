using RBD.Client.Components.Version;

// The client's version (VersionHelper: the log's appVer, DbVersionCheck, Updater.ApplyPatch's "18 05"): 18.05, in
// the range the updater accepts for this client (1800-1899); a fresh LOCALDB.FDB holds version 1805
// (db/LOCALDB.sql), so the database version check finds the two matching.
[assembly: AssemblyRBDVersion(18.05)]
