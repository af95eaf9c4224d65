/*
 * Declares the read side for manufacturing orders, their destinations and their phases. Each comes
 * as a pair of contracts: a list and a sheet. The list takes the company keys, a Condicion, an
 * Ordenacion and optional paging. The sheet takes the full key of one row. Each sheet model
 * derives from its list model and adds no member, so a single row carries exactly the fields of a
 * list row. OrdenesDame, DestinosDame and FasesDame each implement both contracts of a pair, and
 * Dapper fills these models by matching column names to property names without regard to case.
 */
using System;
using System.Collections.Generic;
using Dalrazo.Filtros;

namespace Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;

/// <summary>
/// The orders of a company: the page of those that pass the filter, in the order asked for.
/// </summary>
public interface IOrdenesDameLista
{
    /// <summary>
    /// The implementations filter the rows first, then sort them, then page them. A null
    /// p_elementos returns every filtered row, and a null p_pagina counts as page 1. With p_pagina
    /// 3 and p_elementos 20, rows 41 to 60 of the sorted result come back.
    /// </summary>
    IEnumerable<Orden> Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>
    /// One row of the ordenes table, and also the base of the sheet model; Dapper fills no property
    /// from columns whose names match none here.
    /// </summary>
    public class Orden
    {
        public string Gpoftip_cod { get; set; }
        public string Gpoftip_desc { get; set; }
        public int N_orden { get; set; }
        public string Gaart_cod { get; set; }
        public string Gaart_desc { get; set; }
        public string Gaalmnom_cod { get; set; }
        public string Gaalmnom_desc { get; set; }
        public string Descrip { get; set; }
        public decimal C_afabric { get; set; }
        public decimal? C_fabric1 { get; set; }
        public DateTime? F_creacion { get; set; }
        public DateTime? F_lanzam { get; set; }
        public DateTime? F_prevcomi { get; set; }
        public DateTime? F_prevcier { get; set; }
        public DateTime? F_topemater { get; set; }
        public DateTime? F_topefin { get; set; }
        /// <summary>
        /// Typed as OrdenHist_sn here, while the phase model holds its own Hist_sn as a plain
        /// string.
        /// </summary>
        public OrdenHist_sn Hist_sn { get; set; }
        public string Ggestado_cod { get; set; }
        public string Ggestado_desc { get; set; }

        /// <summary>
        /// Only the names S and N exist, so the column read into Hist_sn has to hold one of these
        /// texts for Dapper to map it.
        /// </summary>
        public enum OrdenHist_sn { S, N }
    }
}

/// <summary>
/// One order of a company, or null when there is none.
/// </summary>
public interface IOrdenesDameFicha
{
    /// <summary>
    /// Gives null when no row matches the key; Dapper's QuerySingleOrDefault throws when more than
    /// one does.
    /// </summary>
    Orden Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gpoftip_cod, int p_n_orden);

    /// <summary>
    /// Adds nothing: a single order has the same fields as a row of the list.
    /// </summary>
    public class Orden : IOrdenesDameLista.Orden
    {
    }
}

/// <summary>
/// The destinations of an order: the page of those that pass the filter, in the order asked for.
/// </summary>
public interface IDestinosDameLista
{
    /// <summary>
    /// Limited to the one order named by p_gpoftip_cod and p_n_orden, then filtered, sorted and
    /// paged like the order list.
    /// </summary>
    IEnumerable<Destino> Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gpoftip_cod, int p_n_orden, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public class Destino
    {
        public int N_sec { get; set; }
        public string Ggpedtip_cod { get; set; }
        public string Ggpedtip_desc { get; set; }
        public int? N_pedido { get; set; }
        public int Ggclipr_ped { get; set; }
        public string Ggclipr_ped_nom { get; set; }
        public int? N_lin_ped { get; set; }
        public decimal? C_ped { get; set; }
        public string Gaart_alm { get; set; }
        public string Gaart_desc { get; set; }
        public decimal? C_alm { get; set; }
        public string Ggofetip_cod { get; set; }
        public string Ggofetip_desc { get; set; }
        public int? N_ofe { get; set; }
        public int? Ggclipr_ofe { get; set; }
        public string Ggclipr_ofe_nom { get; set; }
        public int? N_lin_ofe { get; set; }
        public decimal? C_ofe { get; set; }
        /// <summary>
        /// Read from the row's gpoftip_cod and n_orden columns. DestinosDame matches the owning
        /// order on of_gpoftip_cod and of_n_orden instead, and no property here receives those.
        /// </summary>
        public string Gpoftip_cod { get; set; }
        public string Gpoftip_desc { get; set; }
        public int? N_orden { get; set; }
        public int? N_posic { get; set; }
        public decimal? C_mat { get; set; }
    }
}

/// <summary>
/// One destination of an order, or null when there is none.
/// </summary>
public interface IDestinosDameFicha
{
    /// <summary>
    /// p_n_sec picks the destination within the order and matches N_sec.
    /// </summary>
    Destino Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gpoftip_cod, int p_n_orden, int p_n_sec);

    public class Destino : IDestinosDameLista.Destino
    {
    }
}

/// <summary>
/// The phases of an order: the page of those that pass the filter, in the order asked for.
/// </summary>
public interface IFasesDameLista
{
    /// <summary>
    /// Limited to one order as the destination list is, then filtered, sorted and paged.
    /// </summary>
    IEnumerable<Fase> Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gpoftip_cod, int p_n_orden, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public class Fase
    {
        public string Gpoftip_cod { get; set; }
        public int N_orden { get; set; }
        public int N_fase { get; set; }
        public string Asubcontr_sn { get; set; }
        public string Descrip { get; set; }
        public decimal? T_preparmaq { get; set; }
        public decimal? T_maquina { get; set; }
        public string Obser { get; set; }
        public DateTime? F_prevcomi { get; set; }
        public DateTime? F_prevfin { get; set; }
        public string Estado { get; set; }
        public string Gpsecc_cod { get; set; }
        public string Gpsecc_desc { get; set; }
        public string Gpmaqgrupo_cod { get; set; }
        public string Gpmaqgrupo_desc { get; set; }
        public string Gpmaq_cod { get; set; }
        public string Gpmaq_desc { get; set; }
        public int? Gpoperac_cod { get; set; }
        public string Gpoperac_desc { get; set; }
        /// <summary>
        /// A plain string here, unlike the enum the order model uses for its Hist_sn.
        /// </summary>
        public string Hist_sn { get; set; }
        public int? Fase_asoc { get; set; }
        public string Tip_vcap { get; set; }
        public string Ggestado_cod { get; set; }
        public string Ggestado_desc { get; set; }
        public string Gptrabtip_cod { get; set; }
        public string Gptrabtip_desc { get; set; }
        public DateTime? F_realfin { get; set; }
        public string Planif_sn { get; set; }
        public string Tip_vc { get; set; }
        public int? Ggclipr_cod { get; set; }
        public string Gpoper_cod { get; set; }
        public string Gpoper_nom { get; set; }
        public string Ccnok_tip_vci { get; set; }
        public int? Ccnok_n_nok { get; set; }
        public int? C_recursos { get; set; }
        public DateTime? F_entrega { get; set; }
        public string Lanzam_prior { get; set; }
        public string Progcnc { get; set; }
        public string Ggestcampa_cod { get; set; }
        public string Ggestcampa_desc { get; set; }
        public string Gaart_apl { get; set; }
        public int? N_fase_apl { get; set; }
        public decimal? T_maquina_rev { get; set; }
        public decimal? T_imputado { get; set; }
    }
}

/// <summary>
/// One phase of an order, or null when there is none.
/// </summary>
public interface IFasesDameFicha
{
    /// <summary>
    /// p_n_fase picks the phase within the order and matches N_fase.
    /// </summary>
    Fase Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gpoftip_cod, int p_n_orden, int p_n_fase);

    public class Fase : IFasesDameLista.Fase
    {
    }
}
