/*
 * Defines one playable fighter as a subclass of Personagem, supplying its two blink palettes, its
 * HUD and victory portrait cells, and the string-keyed tables of states and actions that the
 * base-class loaders ask for. Every state and action object is built with this same instance, so
 * they all act on one character and can reach the public counters it exposes. The IdEstado methods
 * turn fight-screen moments (idle, intro, victory, time-out) into state keys. Each returned key
 * has to appear in the state table, and all the keys these methods return are present there.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.Engine.Recursos;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes;
using Zalvovo.TrafMinimal.Personagens.CristianoB.Estados;
using Zalvovo.TrafMinimal.Telas;
using System;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens
{
    /// <summary>
    /// Holds only character-specific setup on top of Personagem. The constructor loads the assets,
    /// and the two Carregar overrides produce the lookup tables that tie ids to behaviour objects.
    /// </summary>
    public class PersonagemCristianoB : Personagem
    {
        /// <summary>
        /// Assigned once in the constructor and only read afterwards through the PaletaPiscaUm
        /// override. Because the field is readonly, the palette cannot be swapped later in the
        /// character's lifetime.
        /// </summary>
        private readonly Paleta8Bits paletaPiscaUm;
        /// <summary>
        /// Paired with paletaPiscaUm: it is loaded the same way and exposed through
        /// PaletaPiscaDois.
        /// </summary>
        private readonly Paleta8Bits paletaPiscaDois;

        /// <summary>
        /// Hands the first blink palette to base-class code. This class never picks between the two
        /// palettes itself.
        /// </summary>
        protected override Paleta8Bits PaletaPiscaUm { get { return paletaPiscaUm; } }
        protected override Paleta8Bits PaletaPiscaDois { get { return paletaPiscaDois; } }

        /// <summary>
        /// The cell is looked up by name on every read and is not cached. The "interface" sheet
        /// must therefore be registered in Sprite.DepositoSpriteSheets whenever this property is
        /// read.
        /// </summary>
        public override Celula CelulaProtraitLife
        {
            get
            {
                return
                    Sprite.DepositoSpriteSheets
                    .ObterSpriteSheet("interface")
                    .ObterCelula("hudB");
            }
        }
        /// <summary>
        /// Uses the same lookup path as the life portrait but selects the "vitoriaB" cell, so both
        /// portraits depend on the one "interface" sheet.
        /// </summary>
        public override Celula CelulaPortraitVitoria
        {
            get
            {
                return
                    Sprite.DepositoSpriteSheets
                    .ObterSpriteSheet("interface")
                    .ObterCelula("vitoriaB");
            }
        }
        // Memorias
        public int FramesSeMantemVoando { get; set; }
        /// <summary>
        /// These counters, together with FramesSeMantemVoando above, are never read or written
        /// inside this class. They are public and settable, so the state and action objects, which
        /// all receive this instance, are able to update them.
        /// </summary>
        public int FramesSoltouTraf { get; set; }
        public int VezesComplementouEspecial1 { get; set; }

        /// <summary>
        /// Passes "CristianoB" followed by three copies of "Cristiano" to Personagem. The base
        /// constructor finishes before this body runs, and the body then uses gerenciadorRecursos,
        /// a member this class does not declare, to load the palettes.
        /// </summary>
        public PersonagemCristianoB()
            : base("CristianoB",
                "Cristiano",
                "Cristiano",
                "Cristiano"
            ) {
                // The palettes must be loaded here, because readonly fields can only be assigned
                // in a constructor or an initializer.
                paletaPiscaUm = gerenciadorRecursos.Load<Paleta8Bits>(@"Conteudo\Paletas\piscada_1.plt");
                paletaPiscaDois = gerenciadorRecursos.Load<Paleta8Bits>(@"Conteudo\Paletas\piscada_2.plt");
        }

        /// <summary>
        /// Builds a new table on each call, mapping string ids to state instances bound to this
        /// character. The Dictionary collection initializer calls Add once per entry, so a repeated
        /// key throws ArgumentException while the table is being built. Keep ids unique when adding
        /// states. Several entries use classes from Cristiano.Estados (Dano01, Levantando,
        /// ParandoAndar, DefenderNoArInicio, DefenderNoArQuebrando) and one from Lucy.Estados, not
        /// the imported CristianoB namespace, so edits to those classes also reach this character.
        /// </summary>
        protected override DepositoEstados CarregarDepositoEstados() {
            // The keys "Gingando", "Apresentacao1", "Apresentacao2", "Vitoria1", "Vitoria2" and
            // "PerderTempo" are returned by the IdEstado methods below. Renaming any of them here
            // needs the matching change there.
            return new DepositoEstados(new Dictionary<string, Estado>
                {
                    { "ContraAtacar", new EstadoContraAtacar(this) },
                    { "AgarraoComeco", new EstadoAgarraoComeco(this) },
                    { "AgarraoLeva", new EstadoAgarraoLeva(this) },
                    { "AgarraoContinua", new EstadoAgarraoContinua(this) },
                    { "AgarraoEmpurrado", new EstadoAgarraoEmpurrado(this) },
                    { "AgarraoEscapando", new EstadoAgarraoEscapando(this) },
                    { "Dano01", new Cristiano.Estados.EstadoDano01(this) },
                    { "Dano01Chao", new EstadoDano01Chao(this) },
                    { "Dano02", new EstadoDano02(this) },
                    { "Dano03", new EstadoDano03(this) },
                    { "DanoCaindo", new EstadoDanoCaindo(this) },
                    { "Levantando", new Cristiano.Estados.EstadoLevantando(this) },
                    { "Vitoria1", new EstadoVitoria1(this) },
                    { "Vitoria2", new EstadoVitoria2(this) },
                    { "PerderTempo", new Lucy.Estados.EstadoPerderTempo(this) },
			        { "Apresentacao1", new EstadoApresentacao1(this) },
			        { "Apresentacao2", new EstadoApresentacao2(this) },
                    { "Gingando", new EstadoGingando(this) },
                    { "VirandoEmPe", new EstadoVirandoEmPe(this) },
                    { "LevantarTrafFrente", new EstadoLevantarTrafFrente(this) },
                    { "LevantarTrafTras", new EstadoLevantarTrafTras(this) },
                    { "TrafFrenteEmPe", new EstadoTrafFrenteEmPe(this) },
                    { "TrafFrenteEmPeComplemento", new EstadoTrafFrenteEmPeComplemento(this) },
                    { "TrafTrasEmPe", new EstadoTrafTrasEmPe(this) },
                    { "TrafBaixoEmPe", new EstadoTrafBaixoEmPe(this) },
                    { "TrafBaixoTrasEmPe", new EstadoTrafBaixoTrasEmPe(this) },
                    { "TrafCimaEmPe", new  EstadoTrafCimaEmPe(this) },
			        { "CancelarTrafCimaEmPe", new EstadoCancelarTrafCimaEmPe(this) },
                    { "TrafEmPe", new EstadoTrafEmPe(this) },
                    { "TrafFrenteNoAr", new EstadoTrafFrenteNoAr(this) },
                    { "TrafTrasNoAr", new EstadoTrafTrasNoAr(this) },
                    { "TrafBaixoNoAr", new EstadoTrafBaixoNoAr(this) },
                    { "TrafBaixoNoArPousando", new EstadoTrafBaixoNoArPousando(this) },
                    { "TrafNoAr", new EstadoTrafNoAr(this) },
                    { "Especial1EmPe", new EstadoEspecial1EmPe(this) },
			        { "Especial1EmPeFrente", new EstadoEspecial1EmPeFrente(this) },
			        { "Especial1EmPeCima", new EstadoEspecial1EmPeCima(this) },
			        { "Especial1EmPeBaixo", new EstadoEspecial1EmPeBaixo(this) },
			        { "Especial1EmPeDiagonalCima", new EstadoEspecial1EmPeDiagonalCima(this) },
			        { "Especial1EmPeDiagonalBaixo", new EstadoEspecial1EmPeDiagonalBaixo(this) },
			        { "Especial1EmPeFim", new EstadoEspecial1EmPeFim(this) },
                    { "Especial2EmPe", new EstadoEspecial2EmPe(this) },
			        { "Especial2EmPeErro", new EstadoEspecial2EmPeErro(this) },
			        { "Especial2EmPeComplemento", new EstadoEspecial2EmPeComplemento(this) },
                    { "IniciarVoo", new EstadoIniciarVoo(this) },
                    { "ImpulsoVoo", new EstadoImpulsoVoo(this) },
                    { "Voando", new EstadoVoando(this) },
                    { "DashFrenteVoo", new EstadoDashFrenteVoo(this) },
                    { "DashTrasVoo", new EstadoDashTrasVoo(this) },
                    { "TrafFrenteDashVoo", new EstadoTrafFrenteDashVoo(this) },
                    { "TrafBaixoDashVoo", new EstadoTrafBaixoDashVoo(this) },
                    { "TrafFrenteDashVooParedeEsquerda", new EstadoTrafFrenteDashVooParedeEsquerda(this) },
                    { "TrafFrenteDashVooParedeDireita", new EstadoTrafFrenteDashVooParedeDireita(this) },
                    { "PararVoo", new EstadoPararVoo(this) },
			        { "PousarVoo", new EstadoPousarVoo(this) },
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
                    { "ParandoAndar", new Cristiano.Estados.EstadoParandoAndar(this) },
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
			        { "DefenderNoArInicio", new Cristiano.Estados.EstadoDefenderNoArInicio(this) },
			        { "DefenderNoArCiclo", new EstadoDefenderNoArCiclo(this) },
			        { "DefenderNoArFim", new EstadoDefenderNoArFim(this) },
			        { "DefenderNoArQuebrando", new Cristiano.Estados.EstadoDefenderNoArQuebrando(this) },
                    { "RecuperandoParede", new EstadoRecuperandoParede(this) },
                    { "RecuperandoChao", new EstadoRecuperandoChao(this) }
                }
            );
        }

        /// <summary>
        /// Follows the same pattern as the state table, but for actions: one instance per id, each
        /// bound to this character, and a duplicate id throws while the table is built. Four
        /// entries come from Cristiano.Acoes instead of the imported CristianoB namespace:
        /// IniciarVoo, InterromperAbaixar, PrepararPuloTras and PararAndarFrente.
        /// </summary>
        protected override DepositoAcoes CarregarDepositoAcoes() {
            // Action ids form a separate set from state ids. Many names match state keys, such as
            // "TrafFrenteEmPe", but others differ: "Agarrar" and "AndarFrente" stand beside the
            // "AgarraoComeco" and "AndandoFrente" states. An id from one table cannot be assumed
            // to exist in the other.
            return new DepositoAcoes(new Dictionary<string, Acao>
                {
                    { "ContraAtacar", new AcaoContraAtacar(this) },
                    { "Agarrar", new AcaoAgarrar(this) },
                    { "EscaparAgarrao", new AcaoEscaparAgarrao(this) },
                    { "LevantarTrafFrente", new AcaoLevantarTrafFrente(this) },
                    { "LevantarTrafTras", new AcaoLevantarTrafTras(this) },
                    { "TrafFrenteEmPe", new AcaoTrafFrenteEmPe(this) },
                    { "TrafFrenteEmPeComplemento", new AcaoTrafFrenteEmPeComplemento(this) },
                    { "TrafTrasEmPe", new AcaoTrafTrasEmPe(this) },
                    { "TrafBaixoEmPe", new AcaoTrafBaixoEmPe(this) },
                    { "TrafBaixoTrasEmPe", new AcaoTrafBaixoTrasEmPe(this) },
                    { "TrafCimaEmPe", new AcaoTrafCimaEmPe(this) },
			        { "TrafEmPe", new AcaoTrafEmPe(this) },
			        { "TrafFrenteNoAr", new AcaoTrafFrenteNoAr(this) },
			        { "TrafTrasNoAr", new AcaoTrafTrasNoAr(this) },
			        { "TrafBaixoNoAr", new AcaoTrafBaixoNoAr(this) },
			        { "TrafNoAr", new AcaoTrafNoAr(this) },
			        { "Especial1NoAr", new AcaoEspecial1NoAr(this) },
			        { "Especial1EmPe", new AcaoEspecial1EmPe(this) },
			        { "Especial2EmPe", new AcaoEspecial2EmPe(this) },
                    { "IniciarVoo", new Cristiano.Acoes.AcaoIniciarVoo(this) },
                    { "ImpulsoVoo", new AcaoImpulsoVoo(this) },
                    { "DashFrenteVoo", new AcaoDashFrenteVoo(this) },
                    { "DashTrasVoo", new AcaoDashTrasVoo(this) },
                    { "TrafBaixoDashVoo", new AcaoTrafBaixoDashVoo(this) },
                    { "TrafFrenteDashVoo", new AcaoTrafFrenteDashVoo(this) },
                    { "TrafFrenteDashVooParedeEsquerda", new AcaoTrafFrenteDashVooParedeEsquerda(this) },
                    { "TrafFrenteDashVooParedeDireita", new AcaoTrafFrenteDashVooParedeDireita(this) },
			        { "PuloParedeDaDireita", new AcaoPuloParedeDaDireita(this) },
			        { "PuloParedeDaEsquerda", new AcaoPuloParedeDaEsquerda(this) },
                    { "Abaixar", new AcaoAbaixar(this) },
                    { "InterromperAbaixar", new Cristiano.Acoes.AcaoInterromperAbaixar(this) },
                    { "LevantarAbaixado", new AcaoLevantarAbaixado(this) },
                    { "InterromperLevantar", new AcaoInterromperLevantar(this) },
                    { "AndarFrente", new AcaoAndarFrente(this) },
                    { "AndarTras", new AcaoAndarTras(this) },
                    { "PrepararPuloTras", new Cristiano.Acoes.AcaoPrepararPuloTras(this) },
                    { "PrepararPuloFrente", new AcaoPrepararPuloFrente(this) },
                    { "PrepararPuloReto", new AcaoPrepararPuloReto(this) },
                    { "PararAndarFrente", new Cristiano.Acoes.AcaoPararAndarFrente(this) },
                    { "PararAndarTras", new AcaoPararAndarTras(this) },
			        { "PrepararDashTras", new AcaoPrepararDashTras(this) },
			        { "PrepararDashFrente", new AcaoPrepararDashFrente(this) },
			        { "PararCorrer", new AcaoPararCorrer(this) },
			        { "DefenderAbaixado", new AcaoDefenderAbaixado(this)},
			        { "DefenderAbaixadoCiclo", new AcaoDefenderAbaixadoCiclo(this)},
			        { "DefenderAbaixadoInterromper", new AcaoDefenderAbaixadoInterromper(this)},
			        { "DefenderEmPe", new AcaoDefenderEmPe(this)},
			        { "DefenderEmPeCiclo", new AcaoDefenderEmPeCiclo(this)},
			        { "DefenderEmPeInterromper", new AcaoDefenderEmPeInterromper(this)},
			        { "DefenderNoAr", new AcaoDefenderNoAr(this)},
			        { "DefenderNoArCiclo", new AcaoDefenderNoArCiclo(this)},
			        { "DefenderNoArInterromper", new AcaoDefenderNoArInterromper(this)},
			        { "Recuperar", new AcaoRecuperar(this) },
                }
            );
        }

        /// <summary>
        /// Returns the same idle key whatever screen is passed in.
        /// </summary>
        public override string IdEstadoGingando(TelaLuta telaLuta)
        {
            return "Gingando";
        }

        public override string IdEstadoApresentacao(TelaLuta telaLuta)
        {
            // Player one gets "Apresentacao1". Every other IndiceJogador value falls to
            // "Apresentacao2", so any player index besides Um uses the second intro.
            return IndiceJogador == IndiceJogador.Um ? "Apresentacao1" : "Apresentacao2";
        }

        /// <summary>
        /// Picks one of the two victory states with equal odds, so repeated wins can show either
        /// animation.
        /// </summary>
        public override string IdEstadoVitoria(TelaLuta telaLuta)
        {
            // The generator comes from Servicos and is not created here, so the outcome depends on
            // the state of that instance.
            var random = Servicos.Get<Random>();

            // Next(2) excludes its upper bound and returns 0 or 1. For example, 0 selects
            // "Vitoria1" and 1 reaches the default branch and yields "Vitoria2".
            var rand = random.Next(2);
            switch (rand)
            {
                case 0:
                    return "Vitoria1";
                // Using default instead of case 1 means every non-zero value also returns
                // "Vitoria2". The method therefore always returns one of the two victory keys.
                default:
                    return "Vitoria2";
            }
        }

        /// <summary>
        /// The time-out key points to Lucy.Estados.EstadoPerderTempo in the state table, not to a
        /// class from the CristianoB states namespace.
        /// </summary>
        public override string IdEstadoPerderTempo(TelaLuta telaLuta)
        {
            return "PerderTempo";
        }


    }
}
