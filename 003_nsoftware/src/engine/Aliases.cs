// One type per role: the descriptive and Java-style names that the wrappers use for the engine's
// types are aliases of the obfuscated ones.
global using CoreException = nsoftware.core.ics200ee;
global using IcsError = nsoftware.core.ics200ee;
global using IcsWrap = nsoftware.core.ics200d2;
global using IcsEnumerator = nsoftware.core.ics200d3;
global using FirewallInfo = nsoftware.core.ics200em;
global using ProxyInfo = nsoftware.core.ics200ey;
global using CertificateInfo = nsoftware.core.ics200fl;
global using LicenseChecker = nsoftware.core.ics200b;
global using LicenseException = nsoftware.core.ics200a;
global using LicenseValidator = nsoftware.core.ics200b;
global using LicenseCheckException = nsoftware.core.ics200a;
global using JArrayList = nsoftware.core.j2cs.ics200c;
global using IcsArrayList = nsoftware.core.j2cs.ics200c;
global using TextCodec = nsoftware.core.j2cs.ics200k;
global using CharsetCodec = nsoftware.core.j2cs.ics200k;
global using Tools = nsoftware.core.j2cs.ics200k;
global using ByteUtils = nsoftware.core.j2cs.ics200k;
global using StreamWrapper = nsoftware.core.j2cs.ics200m;
global using Stream_Input = nsoftware.core.j2cs.ics200m;
global using NodeInfo = nsoftware.core.ics200b;
global using IPWUtils = nsoftware.core.ics200b;
global using SecureConnection = nsoftware.core.ics200ep;
global using S3BaseCore = nsoftware.core.ics200or<nsoftware.core.ics200os, nsoftware.core.ics200ou, nsoftware.core.ics200ov>;
global using CoreComponent = nsoftware.core.ics200d9;
global using ics200oh = nsoftware.core.GStorageBucketCore;
global using ics200oi = nsoftware.core.GStorageObjectCore;
