-- Schema of the PREGEO archive (arch2.db): the books and the points computed for them.
CREATE TABLE IF NOT EXISTS arch2 (
  IDLibretto INTEGER,
  sur TEXT,
  Nomedat TEXT,
  Anno INTEGER,
  Protocollo TEXT,
  Natura TEXT,
  Stato TEXT,
  Versw TEXT,
  Datae TEXT,
  dat TEXT,
  EstrattoAssociato TEXT,
  agg TEXT,
  EstMedia REAL,
  QuotaMedia REAL,
  Diagnostici TEXT
);
CREATE TABLE IF NOT EXISTS Punti (
  IDLibretto INTEGER,
  Punto TEXT,
  x REAL,
  y REAL,
  q REAL,
  sqmx REAL,
  sqmy REAL,
  sqmz REAL,
  anomalia TEXT
);
