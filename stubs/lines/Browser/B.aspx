Browser/B.aspx: the stand-in line is up.
