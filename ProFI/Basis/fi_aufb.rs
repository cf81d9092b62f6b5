; Stand-in report definition for the report engine (Basis Report.cs): dlgVersionen opens it as report
; "sqlFIBUAUFB1.0"; the stand-in checks only that the file exists and writes the records as text lines.
[sqlFIBUAUFB1.0]
Titel=Versionen
