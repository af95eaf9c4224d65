-- The data-capture database: a column for each field of the use-case models, under the same name.

CREATE TABLE IF NOT EXISTS ordenes (
    empgrupo_cod  TEXT NOT NULL,
    emp_cod       TEXT NOT NULL,
    gpoftip_cod   TEXT NOT NULL,
    gpoftip_desc  TEXT,
    n_orden       INTEGER NOT NULL,
    gaart_cod     TEXT NOT NULL,
    gaart_desc    TEXT,
    gaalmnom_cod  TEXT NOT NULL,
    gaalmnom_desc TEXT,
    descrip       TEXT,
    c_afabric     REAL NOT NULL,
    c_fabric1     REAL,
    f_creacion    TEXT,
    f_lanzam      TEXT,
    f_prevcomi    TEXT,
    f_prevcier    TEXT,
    f_topemater   TEXT,
    f_topefin     TEXT,
    hist_sn       TEXT NOT NULL,
    ggestado_cod  TEXT NOT NULL,
    ggestado_desc TEXT,
    PRIMARY KEY (empgrupo_cod, emp_cod, gpoftip_cod, n_orden)
);

-- of_gpoftip_cod and of_n_orden: the order the destination belongs to; gpoftip_cod and n_orden:
-- the order it supplies, when it supplies one.
CREATE TABLE IF NOT EXISTS destinos (
    empgrupo_cod    TEXT NOT NULL,
    emp_cod         TEXT NOT NULL,
    of_gpoftip_cod  TEXT NOT NULL,
    of_n_orden      INTEGER NOT NULL,
    n_sec           INTEGER NOT NULL,
    ggpedtip_cod    TEXT,
    ggpedtip_desc   TEXT,
    n_pedido        INTEGER,
    ggclipr_ped     INTEGER NOT NULL,
    ggclipr_ped_nom TEXT,
    n_lin_ped       INTEGER,
    c_ped           REAL,
    gaart_alm       TEXT,
    gaart_desc      TEXT,
    c_alm           REAL,
    ggofetip_cod    TEXT,
    ggofetip_desc   TEXT,
    n_ofe           INTEGER,
    ggclipr_ofe     INTEGER,
    ggclipr_ofe_nom TEXT,
    n_lin_ofe       INTEGER,
    c_ofe           REAL,
    gpoftip_cod     TEXT,
    gpoftip_desc    TEXT,
    n_orden         INTEGER,
    n_posic         INTEGER,
    c_mat           REAL,
    PRIMARY KEY (empgrupo_cod, emp_cod, of_gpoftip_cod, of_n_orden, n_sec)
);

CREATE TABLE IF NOT EXISTS fases (
    empgrupo_cod    TEXT NOT NULL,
    emp_cod         TEXT NOT NULL,
    gpoftip_cod     TEXT NOT NULL,
    n_orden         INTEGER NOT NULL,
    n_fase          INTEGER NOT NULL,
    asubcontr_sn    TEXT NOT NULL,
    descrip         TEXT,
    t_preparmaq     REAL,
    t_maquina       REAL,
    obser           TEXT,
    f_prevcomi      TEXT,
    f_prevfin       TEXT,
    estado          TEXT,
    gpsecc_cod      TEXT NOT NULL,
    gpsecc_desc     TEXT,
    gpmaqgrupo_cod  TEXT,
    gpmaqgrupo_desc TEXT,
    gpmaq_cod       TEXT,
    gpmaq_desc      TEXT,
    gpoperac_cod    INTEGER,
    gpoperac_desc   TEXT,
    hist_sn         TEXT,
    fase_asoc       INTEGER,
    tip_vcap        TEXT,
    ggestado_cod    TEXT,
    ggestado_desc   TEXT,
    gptrabtip_cod   TEXT,
    gptrabtip_desc  TEXT,
    f_realfin       TEXT,
    planif_sn       TEXT,
    tip_vc          TEXT,
    ggclipr_cod     INTEGER,
    gpoper_cod      TEXT,
    gpoper_nom      TEXT,
    ccnok_tip_vci   TEXT,
    ccnok_n_nok     INTEGER,
    c_recursos      INTEGER,
    f_entrega       TEXT,
    lanzam_prior    TEXT,
    progcnc         TEXT,
    ggestcampa_cod  TEXT,
    ggestcampa_desc TEXT,
    gaart_apl       TEXT,
    n_fase_apl      INTEGER,
    t_maquina_rev   REAL,
    t_imputado      REAL,
    PRIMARY KEY (empgrupo_cod, emp_cod, gpoftip_cod, n_orden, n_fase)
);

-- estado: P (pendiente) until the integration is handed to the ERP, then I (integrada).
CREATE TABLE IF NOT EXISTS integraciones (
    id_dalrazo TEXT PRIMARY KEY,
    id_externo TEXT,
    estado     TEXT NOT NULL,
    fecha      TEXT NOT NULL,
    obser      TEXT
);

-- One shop-floor record of an integration: tipo is the kind of record, datos its values as JSON.
CREATE TABLE IF NOT EXISTS bonos (
    id_dalrazo TEXT NOT NULL REFERENCES integraciones (id_dalrazo),
    tipo       TEXT NOT NULL,
    id_externo TEXT,
    datos      TEXT NOT NULL
);
