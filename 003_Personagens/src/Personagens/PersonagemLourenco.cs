/*
 * Defines the fighter "Lourenco" as a Personagem subclass. It passes its name to the base
 * constructor and loads two palettes that the base type reads through overridden properties. It
 * also builds two string-keyed tables, one of state objects and one of action objects, and each
 * entry is created with this instance so it can act on this fighter. The IdEstado* overrides
 * choose which state id to use for idle, introduction, victory and time-out. Every id they return
 * is a key in the state table, so renaming a key means changing the matching return value as well.
 */
using Microsoft.Xna.Framework.Content;
using Zalvovo.Engine;
using Zalvovo.Engine.Recursos;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes;
using Zalvovo.TrafMinimal.Personagens.Lourenco.Estados;
using Zalvovo.TrafMinimal.Telas;
using System;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens
{
    /// <summary>
    /// Only the abstract hooks differ between this class and its base: palettes, the two tables and
    /// the four state-id choices. Any other behaviour comes from Personagem.
    /// </summary>
    public class PersonagemLourenco : Personagem
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced, because the field is readonly.
        /// PaletaPiscaUm returns it.
        /// </summary>
        private readonly Paleta8Bits paletaPiscaUm;
        /// <summary>
        /// Second palette, loaded from a separate file and exposed through PaletaPiscaDois.
        /// </summary>
        private readonly Paleta8Bits paletaPiscaDois;

        /// <summary>
        /// Counter that starts at 0 by default. Nothing in this class reads or changes it; it is
        /// public so state or action objects holding this instance can update it.
        /// </summary>
        public int VezesQueFezBotaoSoltoNoEspecial { get; set; }

        /// <summary>
        /// Returns the field loaded in the constructor. The base constructor runs before that body,
        /// so any read of this property during base construction would see null.
        /// </summary>
        protected override Paleta8Bits PaletaPiscaUm { get { return paletaPiscaUm; } }
        protected override Paleta8Bits PaletaPiscaDois { get { return paletaPiscaDois; } }

        /// <summary>
        /// "Lourenco" goes to the base constructor, which runs before the palette loads below.
        /// </summary>
        public PersonagemLourenco() : base ("Lourenco")
        {
            // The path is a verbatim string, so the backslashes stay literal directory separators.
            // gerenciadorRecursos is not declared here and is reached as an inherited member.
            paletaPiscaUm = gerenciadorRecursos.Load<Paleta8Bits>(@"Conteudo\Paletas\piscada_1.plt");
            // Loaded the same way as the first palette; only the file differs.
            paletaPiscaDois = gerenciadorRecursos.Load<Paleta8Bits>(@"Conteudo\Paletas\piscada_2.plt");
        }

        /// <summary>
        /// Builds the state table. Each key is the id that other code uses to name a state, and
        /// each value is a new state object bound to this fighter. The collection initializer calls
        /// Dictionary.Add, so a repeated key throws ArgumentException while the table is being
        /// built.
        /// </summary>
        protected override DepositoEstados CarregarDepositoEstados()
        {
            // Some states share a name with an action in CarregarDepositoAcoes, such as
            // TrafFrenteEmPe, but many do not, such as Dano01 or the *Pousando variants. The two
            // tables are separate dictionaries, so a key in one needs no counterpart in the other.
            // "PerderTempo" is built from the Lucy.Estados namespace, but it still receives this
            // instance.
            return new DepositoEstados(new Dictionary<string, Estado>
            {
                { "ContraAtacar", new EstadoContraAtacar(this) },
                { "AgarraoComeco", new EstadoAgarraoComeco(this) },
                { "AgarraoLeva", new EstadoAgarraoLeva(this) },
                { "AgarraoContinua", new EstadoAgarraoContinua(this) },
                { "AgarraoEmpurrado", new EstadoAgarraoEmpurrado(this) },
                { "AgarraoEscapando", new EstadoAgarraoEscapando(this) },
                { "Dano01", new EstadoDano01(this) },
                { "Dano01Chao", new EstadoDano01Chao(this) },
                { "Dano02", new EstadoDano02(this) },
                { "Dano03", new EstadoDano03(this) },
                { "DanoCaindo", new EstadoDanoCaindo(this) },
                { "Levantando", new EstadoLevantando(this) },
                { "Vitoria1", new EstadoVitoria1(this) },
                { "Vitoria3", new EstadoVitoria3(this) },
                { "PerderTempo", new Lucy.Estados.EstadoPerderTempo(this) },
                { "Apresentacao1", new EstadoApresentacao1(this) },
                { "Apresentacao2", new EstadoApresentacao2(this) },
                { "Gingando", new EstadoGingando(this) },
                { "VirandoEmPe", new EstadoVirandoEmPe(this) },
                { "LevantarTrafFrente", new EstadoLevantarTrafFrente(this) },
                { "LevantarTrafTras", new EstadoLevantarTrafTras(this) },
                { "TrafFrenteEmPe", new EstadoTrafFrenteEmPe(this) },
                { "TrafTrasEmPe", new EstadoTrafTrasEmPe(this) },
                { "TrafBaixoEmPe", new EstadoTrafBaixoEmPe(this) },
                { "TrafBaixoTrasEmPe", new EstadoTrafBaixoTrasEmPe(this) },
                { "TrafCimaEmPe", new EstadoTrafCimaEmPe(this) },
                { "CancelarTrafCimaEmPe", new EstadoCancelarTrafCimaEmPe(this) },
                { "PousandoTrafCimaEmPe", new EstadoPousandoTrafCimaEmPe(this) },
                { "TrafEmPe", new EstadoTrafEmPe(this) },
                { "TrafFrenteNoAr", new EstadoTrafFrenteNoAr(this) },
                { "TrafTrasNoAr", new EstadoTrafTrasNoAr(this) },
                { "TrafBaixoNoAr", new EstadoTrafBaixoNoAr(this) },
                { "TrafBaixoNoArPousando", new EstadoTrafBaixoNoArPousando(this) },
                { "TrafNoAr", new EstadoTrafNoAr(this) },
                { "Especial1EmPe", new EstadoEspecial1EmPe(this) },
                { "Especial2EmPe", new EstadoEspecial2EmPe(this) },
                { "Especial2EmPePousando", new EstadoEspecial2EmPePousando(this) },
                { "Especial2EmPeBaixo", new EstadoEspecial2EmPeBaixo(this) },
                { "Especial2EmPeBaixoPousando", new EstadoEspecial2EmPeBaixoPousando (this) },
                { "Especial2EmPeCima", new EstadoEspecial2EmPeCima(this) },
                { "Especial2EmPeFrente", new EstadoEspecial2EmPeFrente(this) },
                { "Especial2EmPeFrentePousando", new EstadoEspecial2EmPeFrentePousando(this) },
                { "Especial2EmPeTras", new EstadoEspecial2EmPeTras(this) },
                { "Especial2EmPeSolto", new EstadoEspecial2EmPeSolto(this) },
                { "Especial2EmPeSoltoPulo", new EstadoEspecial2EmPeSoltoPulo(this) },
                { "Especial2EmPeParedeDaDireita", new EstadoEspecial2EmPeParedeDaDireita(this) },
                { "Especial2EmPeParedeDaEsquerda", new EstadoEspecial2EmPeParedeDaEsquerda(this) },
                { "Especial1NoAr", new EstadoEspecial1NoAr(this) },
                { "Especial1NoArPousando", new EstadoEspecial1NoArPousando(this) },
                { "PuloParedeDaDireita", new EstadoPuloParedeDaDireita(this) },
                { "PuloParedeDaEsquerda", new EstadoPuloParedeDaEsquerda(this) },
                { "Abaixando", new EstadoAbaixando(this) },
                { "Abaixado", new EstadoAbaixado(this) },
                { "LevantandoAbaixado", new EstadoLevantandoAbaixado(this) },                
                { "VirandoAbaixado", new EstadoVirandoAbaixado(this) },
                { "AndandoFrente", new EstadoAndandoFrente(this) },
                { "AndandoTras", new EstadoAndandoTras(this) },
                { "PreparandoPuloReto", new EstadoPreparandoPuloReto(this) },
                { "PulandoRetoBaixo", new EstadoPulandoRetoBaixo(this) },
                { "PulandoRetoAlto", new EstadoPulandoRetoAlto(this) },
                { "PreparandoPuloTras", new EstadoPreparandoPuloTras(this) },
                { "PulandoTrasBaixo", new EstadoPulandoTrasBaixo(this) },
                { "PulandoTrasAlto", new EstadoPulandoTrasAlto(this) },
                { "PreparandoPuloFrente", new EstadoPreparandoPuloFrente(this) },
                { "PulandoFrenteBaixo", new EstadoPulandoFrenteBaixo(this) },
                { "PulandoFrenteAlto", new EstadoPulandoFrenteAlto(this) },
                { "Pousando", new EstadoPousando(this) },
                { "ParandoAndarFrente", new EstadoParandoAndarFrente(this) },
                { "ParandoAndarTras", new EstadoParandoAndarTras(this) },
                { "PreparandoDashTras", new EstadoPreparandoDashTras(this) },
                { "DashTrasCurto", new EstadoDashTrasCurto(this) },
                { "DashTrasLongo", new EstadoDashTrasLongo(this) },
                { "PreparandoDashFrente", new EstadoPreparandoDashFrente(this) },
                { "DashFrenteCurto", new EstadoDashFrenteCurto(this) },
                { "DashFrenteLongo", new EstadoDashFrenteLongo(this) },
                { "CorrendoFrente", new EstadoCorrendoFrente(this) },
                { "ParandoCorrer", new EstadoParandoCorrer(this) },
                { "DefenderAbaixadoInicio", new EstadoDefenderAbaixadoInicio(this) },
                { "DefenderAbaixadoCiclo", new EstadoDefenderAbaixadoCiclo(this) },
                { "DefenderAbaixadoFim", new EstadoDefenderAbaixadoFim(this) },
                { "DefenderEmPeInicio", new EstadoDefenderEmPeInicio(this) },
                { "DefenderEmPeCiclo", new EstadoDefenderEmPeCiclo(this) },
                { "DefenderEmPeFim", new EstadoDefenderEmPeFim(this) },
                { "DefenderEmPeQuebrando", new EstadoDefenderEmPeQuebrando(this) },
                { "DefenderNoArInicio", new EstadoDefenderNoArInicio(this) },
                { "DefenderNoArCiclo", new EstadoDefenderNoArCiclo(this) },
                { "DefenderNoArFim", new EstadoDefenderNoArFim(this) },
                { "DefenderNoArQuebrando", new EstadoDefenderNoArQuebrando(this) },
                { "RecuperandoParede", new EstadoRecuperandoParede(this) },
                { "RecuperandoChao", new EstadoRecuperandoChao(this) }
            });
        }

        /// <summary>
        /// Builds the action table the same way: string id to a new Acao bound to this fighter,
        /// created once for each call. The same duplicate-key rule applies, so adding an entry with
        /// an existing name throws instead of replacing it.
        /// </summary>
        protected override DepositoAcoes CarregarDepositoAcoes()
        {
            // The last entry ends with a trailing comma, which C# collection initializers accept.
            // Keys here are verb forms such as "Agarrar" or "AndarFrente", while related states
            // use noun forms such as "AndandoFrente".
            return new DepositoAcoes(new Dictionary<String, Acao>
            {
                { "ContraAtacar", new AcaoContraAtacar(this) },
                { "Agarrar", new AcaoAgarrar(this) },
                { "EscaparAgarrao", new AcaoEscaparAgarrao(this) },
                { "LevantarTrafFrente", new AcaoLevantarTrafFrente(this) },
                { "LevantarTrafTras", new AcaoLevantarTrafTras(this) },
                { "TrafFrenteEmPe", new AcaoTrafFrenteEmPe(this) },
                { "TrafTrasEmPe", new AcaoTrafTrasEmPe(this) },
                { "TrafBaixoEmPe", new AcaoTrafBaixoEmPe(this) },
                { "TrafBaixoTrasEmPe", new AcaoTrafBaixoTrasEmPe(this) },
                { "TrafCimaEmPe", new AcaoTrafCimaEmPe(this) },                                
                { "TrafEmPe", new AcaoTrafEmPe(this) },
                { "TrafFrenteNoAr", new AcaoTrafFrenteNoAr(this) },
                { "TrafTrasNoAr", new AcaoTrafTrasNoAr(this) },
                { "TrafBaixoNoAr", new AcaoTrafBaixoNoAr(this) },
                { "TrafNoAr", new AcaoTrafNoAr(this) },
                { "Especial1EmPe", new AcaoEspecial1EmPe(this) },
                { "Especial2EmPe", new AcaoEspecial2EmPe(this) },
                { "Especial2EmPeBaixo", new AcaoEspecial2EmPeBaixo(this) },
                { "Especial2EmPeCima", new AcaoEspecial2EmPeCima(this) },
                { "Especial2EmPeFrente", new AcaoEspecial2EmPeFrente(this) },
                { "Especial2EmPeTras", new AcaoEspecial2EmPeTras(this) },
                { "Especial2EmPeSolto", new AcaoEspecial2EmPeSolto(this) },
                { "Especial2EmPeParedeDaDireita", new AcaoEspecial2EmPeParedeDaDireita(this) },
                { "Especial2EmPeParedeDaEsquerda", new AcaoEspecial2EmPeParedeDaEsquerda(this) },
                { "Especial1NoAr", new AcaoEspecial1NoAr(this) },
                { "PuloParedeDaDireita", new AcaoPuloParedeDaDireita(this) },
                { "PuloParedeDaEsquerda", new AcaoPuloParedeDaEsquerda(this) },
                { "Abaixar", new AcaoAbaixar(this) },
                { "InterromperAbaixar", new AcaoInterromperAbaixar(this) },
                { "LevantarAbaixado", new AcaoLevantarAbaixado(this) },
                { "InterromperLevantar", new AcaoInterromperLevantar(this) },
                { "AndarFrente", new AcaoAndarFrente(this) },
                { "AndarTras", new AcaoAndarTras(this) },
                { "PrepararPuloTras", new AcaoPrepararPuloTras(this) },
                { "PrepararPuloFrente", new AcaoPrepararPuloFrente(this) },
                { "PrepararPuloReto", new AcaoPrepararPuloReto(this) },
                { "PararAndarFrente", new AcaoPararAndarFrente(this) },
                { "PararAndarTras", new AcaoPararAndarTras(this) },
                { "PrepararDashTras", new AcaoPrepararDashTras(this) },
                { "PrepararDashFrente", new AcaoPrepararDashFrente(this) },
                { "PararCorrer", new AcaoPararCorrer(this) },
                { "DefenderAbaixado", new AcaoDefenderAbaixado(this) },
                { "DefenderAbaixadoCiclo", new AcaoDefenderAbaixadoCiclo(this) },
                { "DefenderAbaixadoInterromper", new AcaoDefenderAbaixadoInterromper(this) },
                { "DefenderEmPe", new AcaoDefenderEmPe(this) },
                { "DefenderEmPeCiclo", new AcaoDefenderEmPeCiclo(this) },
                { "DefenderEmPeInterromper", new AcaoDefenderEmPeInterromper(this) },
                { "DefenderNoAr", new AcaoDefenderNoAr(this) },
                { "DefenderNoArCiclo", new AcaoDefenderNoArCiclo(this) },
                { "DefenderNoArInterromper", new AcaoDefenderNoArInterromper(this) },
                { "Recuperar", new AcaoRecuperar(this) },
            });
        }

        /// <summary>
        /// The idle state does not depend on the screen or the player slot. telaLuta is accepted
        /// only to match the overridden signature.
        /// </summary>
        public override string IdEstadoGingando(TelaLuta telaLuta)
        {
            // Must match the "Gingando" key in CarregarDepositoEstados.
            return "Gingando";
        }

        /// <summary>
        /// Chooses the introduction state from the player slot alone.
        /// </summary>
        public override string IdEstadoApresentacao(TelaLuta telaLuta)
        {
            // Any index other than IndiceJogador.Um takes the second introduction. With player
            // two, for example, this returns "Apresentacao2".
            if (this.IndiceJogador != IndiceJogador.Um)
                return "Apresentacao2";

            // Reached only when IndiceJogador is Um.
            return "Apresentacao1";
        }

        /// <summary>
        /// Picks one of two victory states at random on each call. No "Vitoria2" key exists in the
        /// state table, and this method never returns one.
        /// </summary>
        public override string IdEstadoVitoria(TelaLuta telaLuta)
        {
            // Gets the Random from the Servicos registry instead of creating one here, so results
            // follow whatever generator is registered there.
            Random gerador = Servicos.Get<Random>();
            // Next(2) returns 0 or 1, which gives two outcomes with equal weight.
            int resultado = gerador.Next(2);
            // A result of 0 gives "Vitoria1", and a result of 1 falls through to "Vitoria3".
            if (resultado == 0)
                return "Vitoria1";

            // Reached when the roll is 1.
            return "Vitoria3";
        }

        /// <summary>
        /// Returns the state id for the time-out case. That id maps to the EstadoPerderTempo object
        /// taken from Lucy.Estados.
        /// </summary>
        public override string IdEstadoPerderTempo(TelaLuta telaLuta)
        {
            // Must stay equal to the "PerderTempo" key registered in the state table.
            return "PerderTempo";
        }
    }
}
