; Report definition read by the report engine (stubs/PPJ.Runtime/Report.cs): dlgVersionen opens report "sqlFIBUAUFB1.0".
[sqlFIBUAUFB1.0]
