namespace nsoftware.async.BribeNexSSH {
}
