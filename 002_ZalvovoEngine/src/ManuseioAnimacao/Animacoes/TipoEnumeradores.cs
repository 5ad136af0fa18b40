namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
    /// <summary>
    /// Enumerador de ordem de acesso a estrutura de animação
    /// </summary>
    public enum TipoOrdem
    {
        /// <summary>
        /// Crescente is 0, so it is the default order.
        /// </summary>
        Crescente,
        Decrescente
    }

    /// <summary>
    /// Enumerador de tipo de loop
    /// </summary>
    public enum TipoLoop
    {
        Circular,
        Pendular
    }
    
    /// <summary>
    /// Enumerador de planos de animação
    /// </summary>
    public enum TipoPlano
    {
        /// <summary>
        /// Meio is 0, so an unset TipoPlano defaults to Meio.
        /// </summary>
        Meio,
        Frente,
        Tras,
        CaixaColisao
    }

    /// <summary>
    /// Enumerador de rotação de animação
    /// </summary>
    public enum TipoRotacao
    {
        /// <summary>
        /// Nula is 0, so an unset TipoRotacao defaults to Nula.
        /// </summary>
        Nula,
        Horaria90,
        AntiHoraria90
    }
}
