/*
 * Defines the fighter "LucyB" as a subclass of Personagem and fills in its character-specific
 * data. The constructor loads two blink palettes and a pool of defeat lines. The Carregar
 * overrides build string-keyed tables of states and actions, plus pools of voice lines. The
 * IdEstado methods return keys that must exist in the state table. Portraits are looked up by cell
 * name in the "interface" sprite sheet. Several table entries use classes from the Lucy namespaces
 * instead of LucyB, so edits to those Lucy classes also change this character.
 */
using System;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Personagens.LucyB.Acoes;
using Zalvovo.Engine.Recursos;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Personagens.LucyB.Estados;
using Zalvovo.TrafMinimal.Telas;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens
{
    public class PersonagemLucyB : Personagem
    {
        #region Paletas
        /// <summary>
        /// Loaded once in the constructor and never reassigned, so every read of PaletaPiscaUm
        /// returns the same instance.
        /// </summary>
        private readonly Paleta8Bits paletaPiscaUm;
        protected override Paleta8Bits PaletaPiscaUm
        {
            get { return paletaPiscaUm; }
        }

        /// <summary>
        /// Second blink palette, loaded in the constructor right after the first and exposed the
        /// same way through PaletaPiscaDois.
        /// </summary>
        private readonly Paleta8Bits paletaPiscaDois;
        protected override Paleta8Bits PaletaPiscaDois
        {
            get { return paletaPiscaDois; }
        }
        #endregion

        #region Portraits
        /// <summary>
        /// Not cached: each get asks the depot for the "interface" sheet and looks up the "hudB"
        /// cell again, so the cell must exist whenever the property is read.
        /// </summary>
        public override Celula CelulaProtraitLife
        {
            get { return Sprite.DepositoSpriteSheets.ObterSpriteSheet("interface").ObterCelula("hudB"); }
        }

        /// <summary>
        /// Uses the same lookup path as the life portrait, but with the "vitoriaB" cell, and it
        /// repeats the lookup on every read.
        /// </summary>
        public override Celula CelulaPortraitVitoria
        {
            get { return Sprite.DepositoSpriteSheets.ObterSpriteSheet("interface").ObterCelula("vitoriaB"); }
        }
        #endregion

        /// <summary>
        /// The base constructor receives the id "LucyB" and three display strings, then the body
        /// loads this character's own resources.
        /// </summary>
        public PersonagemLucyB()
        : base("LucyB", "Lucy", "Lucy", "Lucy")
        {
            // The relative path uses backslashes and is resolved by the resource manager; the type
            // argument picks the Paleta8Bits loader.
            paletaPiscaUm = gerenciadorRecursos.Load<Paleta8Bits>(@"Conteudo\Paletas\piscada_1.plt");
            paletaPiscaDois = gerenciadorRecursos.Load<Paleta8Bits>(@"Conteudo\Paletas\piscada_2.plt");

            // The field is readonly, so it can only be set here. This pool holds "034", "035" and
            // "036". The general defeat pool holds only "035" and "036", so "034" is heard only
            // against a Lucy-type opponent.
            falasDerrotaMulheres = new ListaAleatoria<FalaEstado>(new[]
                        {
                            new FalaEstado("034", 4),
                            new FalaEstado("035", 4),
                            new FalaEstado("036", 4)
                        }, 2);
        }

        #region Carregar dados dos depósitos
        /// <summary>
        /// Each state is stored under a string key that other code uses to switch states. The
        /// dictionary initializer throws ArgumentException on a duplicate key, so every key must be
        /// unique. The keys returned by the IdEstado methods ("Gingando", "Apresentacao1/2",
        /// "Vitoria1/2", "PerderTempo") must stay in this table under those exact names. Entries
        /// written as Lucy.Estados.X resolve to Zalvovo.TrafMinimal.Personagens.Lucy.Estados, while
        /// unqualified names come from the LucyB.Estados import. Every state receives this
        /// character so it can act on it.
        /// </summary>
        protected override DepositoEstados CarregarDepositoEstados()
        {
            return new DepositoEstados(new Dictionary<string, Estado>()
            {
                {"ContraAtacar", new EstadoContraAtacar(this)},

                #region Golpes Especiais
                {"AgarraoComeco", new Lucy.Estados.EstadoAgarraoComeco(this)},
                {"AgarraoLeva", new EstadoAgarraoLeva(this)},
                {"AgarraoContinua", new Lucy.Estados.EstadoAgarraoContinua(this)},
                {"AgarraoEmpurrado", new EstadoAgarraoEmpurrado(this)},
                {"AgarraoEscapando", new EstadoAgarraoEscapando(this)},
                {"Dano01", new EstadoDano01(this)},
                {"Dano01Chao", new EstadoDano01Chao(this)},
                {"Dano02", new Lucy.Estados.EstadoDano02(this)},
                {"Dano03", new EstadoDano03(this)},
                {"DanoCaindo", new EstadoDanoCaindo(this)},
                {"Levantando", new EstadoLevantando(this)},
                {"Vitoria1", new EstadoVitoria1(this)},
                {"Vitoria2", new EstadoVitoria2(this)},
                {"PerderTempo", new Lucy.Estados.EstadoPerderTempo(this)},
                {"Apresentacao1", new EstadoApresentacao1(this)},
                {"Apresentacao2", new EstadoApresentacao2(this)},
                {"Gingando", new EstadoGingando(this)},
                {"VirandoEmPe", new EstadoVirandoEmPe(this)},
                {"LevantarTrafFrente", new EstadoLevantarTrafFrente(this)},
                {"LevantarTrafTras", new EstadoLevantarTrafTras(this)},
                {"TrafFrenteEmPe", new EstadoTrafFrenteEmPe(this)},
                {"TrafFrenteEmPeComplemento1", new EstadoTrafFrenteEmPeComplemento1(this)},
                {"TrafFrenteEmPeComplemento2", new EstadoTrafFrenteEmPeComplemento2(this)},
                {"TrafTrasEmPe", new EstadoTrafTrasEmPe(this)},
                {"TrafBaixoEmPe", new EstadoTrafBaixoEmPe(this)},
                {"TrafBaixoTrasEmPe", new EstadoTrafBaixoTrasEmPe(this)},
                {"TrafCimaEmPe", new EstadoTrafCimaEmPe(this)},
                {"CancelarTrafCimaEmPe", new EstadoCancelarTrafCimaEmPe(this)},
                {"PousandoTrafCimaEmPe", new EstadoPousandoTrafCimaEmPe(this)},
                {"TrafEmPe", new EstadoTrafEmPe(this)},
                {"TrafFrenteNoAr", new EstadoTrafFrenteNoAr(this)},
                {"TrafFrenteNoArComplemento", new EstadoTrafFrenteNoArComplemento(this)},
                {"TrafTrasNoAr", new EstadoTrafTrasNoAr(this)},
                {"TrafBaixoNoAr", new EstadoTrafBaixoNoAr(this)},
                {"TrafBaixoNoArPousando", new EstadoTrafBaixoNoArPousando(this)},
                {"TrafNoAr", new EstadoTrafNoAr(this)},
                {"Especial1EmPe", new EstadoEspecial1EmPe(this)},
                {"Especial1EmPePararAndar", new EstadoEspecial1EmPePararAndar(this)},
                {"Especial1EmPeHit1", new EstadoEspecial1EmPeHit1(this)},
                {"Especial1EmPeHit2", new EstadoEspecial1EmPeHit2(this)},
                {"Especial1EmPeHit3", new EstadoEspecial1EmPeHit3(this)},
                {"Especial1EmPeAgarraoComeco", new EstadoEspecial1EmPeAgarraoComeco(this)},
                {"Especial1EmPeAgarraoContinua", new EstadoEspecial1EmPeAgarraoContinua(this)},
                {"Especial1EmPeCima", new EstadoEspecial1EmPeCima(this)},
                {"Especial2EmPe", new EstadoEspecial2EmPe(this)},
                {"Especial1NoArPreparando", new EstadoEspecial1NoArPreparando(this)},
                {"Especial1NoArNormal", new EstadoEspecial1NoArNormal(this)},
                {"Especial1NoArLongo", new EstadoEspecial1NoArLongo(this)},
                {"Especial1NoArCurto", new EstadoEspecial1NoArCurto(this)},
                {"Especial1NoArBaixo", new EstadoEspecial1NoArBaixo(this)},
                {"Especial1NoArCima", new EstadoEspecial1NoArCima(this)},
                {"Especial1NoArCompleta", new EstadoEspecial1NoArCompleta(this)},
                {"Especial1NoArCompletaChao", new EstadoEspecial1NoArCompletaChao(this)},
                {"PuloParedeDaDireita", new EstadoPuloParedeDaDireita(this)},
                {"PuloParedeDaEsquerda", new EstadoPuloParedeDaEsquerda(this)},
                #endregion

                #region padrões

                {"Abaixando", new EstadoAbaixando(this)},
                {"Abaixada", new EstadoAbaixada(this)},
                {"LevantandoAbaixada", new EstadoLevantandoAbaixada(this)},
                {"VirandoAbaixada", new EstadoVirandoAbaixada(this)},
                {"AndandoFrente", new EstadoAndandoFrente(this)},
                {"AndandoTras", new EstadoAndandoTras(this)},
                {"PreparandoPuloReto", new EstadoPreparandoPuloReto(this)},
                {"PulandoRetoBaixo", new EstadoPulandoRetoBaixo(this)},
                {"PulandoRetoAlto", new EstadoPulandoRetoAlto(this)},
                {"PreparandoPuloTras", new EstadoPreparandoPuloTras(this)},
                {"PulandoTrasBaixo", new EstadoPulandoTrasBaixo(this)},
                {"PulandoTrasAlto", new EstadoPulandoTrasAlto(this)},
                {"PreparandoPuloFrente", new EstadoPreparandoPuloFrente(this)},
                {"PulandoFrenteBaixo", new EstadoPulandoFrenteBaixo(this)},
                {"PulandoFrenteAlto", new EstadoPulandoFrenteAlto(this)},
                {"Pousando", new EstadoPousando(this)},
                {"ParandoAndarFrente", new EstadoParandoAndarFrente(this)},
                {"ParandoAndarTras", new EstadoParandoAndarTras(this)},

                {"PreparandoDashTras", new EstadoPreparandoDashTras(this)},
                {"DashTrasCurto", new EstadoDashTrasCurto(this)},
                {"DashTrasLongo", new EstadoDashTrasLongo(this)},
                {"PreparandoDashFrente", new EstadoPreparandoDashFrente(this)},
                {"DashFrenteCurto", new EstadoDashFrenteCurto(this)},
                {"CorrendoFrente", new EstadoCorrendoFrente(this)},
                {"ParandoCorrer", new EstadoParandoCorrer(this)},

                {"DefenderAbaixadaInicio", new EstadoDefenderAbaixadaInicio(this)},
                {"DefenderAbaixadaCiclo", new EstadoDefenderAbaixadaCiclo(this)},
                {"DefenderAbaixadaFim", new EstadoDefenderAbaixadaFim(this)},
                {"DefenderEmPeInicio", new EstadoDefenderEmPeInicio(this)},
                {"DefenderEmPeCiclo", new EstadoDefenderEmPeCiclo(this)},
                {"DefenderEmPeFim", new EstadoDefenderEmPeFim(this)},
                {"DefenderEmPeQuebrando", new EstadoDefenderEmPeQuebrando(this)},
                {"DefenderNoArInicio", new EstadoDefenderNoArInicio(this)},
                {"DefenderNoArCiclo", new EstadoDefenderNoArCiclo(this)},
                {"DefenderNoArFim", new EstadoDefenderNoArFim(this)},
                {"DefenderNoArQuebrando", new EstadoDefenderNoArQuebrando(this)},
                {"RecuperandoParede", new EstadoRecuperandoParede(this)},
                {"RecuperandoChao", new EstadoRecuperandoChao(this)}
                #endregion
            });
        }

        /// <summary>
        /// Same pattern as the state table, but for actions. The action keys are not the same as
        /// the state keys: "Agarrar" has no state of that name, and the state "AgarraoComeco" has
        /// no action. A name in one table says nothing about the other. Entries qualified with
        /// Lucy.Acoes use the Lucy classes, and the rest come from LucyB.Acoes.
        /// </summary>
        protected override DepositoAcoes CarregarDepositoAcoes()
        {
            return new DepositoAcoes(new Dictionary<string, Acao>()
            {
                {"ContraAtacar", new Lucy.Acoes.AcaoContraAtacar(this)},

                #region Golpes Especiais
                {"Agarrar", new AcaoAgarrar(this)},
                {"EscaparAgarrao", new AcaoEscaparAgarrao(this)},                
                {"LevantarTrafFrente", new AcaoLevantarTrafFrente(this)},
                {"LevantarTrafTras", new AcaoLevantarTrafTras(this)},
                {"TrafFrenteEmPe", new AcaoTrafFrenteEmPe(this)},
                {"TrafFrenteEmPeComplemento", new AcaoTrafFrenteEmPeComplemento(this)},
                {"TrafTrasEmPe", new AcaoTrafTrasEmPe(this)},
                {"TrafBaixoEmPe", new AcaoTrafBaixoEmPe(this)},
                {"TrafBaixoTrasEmPe", new AcaoTrafBaixoTrasEmPe(this)},
                {"TrafCimaEmPe", new AcaoTrafCimaEmPe(this)},
                {"TrafEmPe", new AcaoTrafEmPe(this)},
                {"TrafFrenteNoAr", new AcaoTrafFrenteNoAr(this)},
                {"TrafFrenteNoArComplemento", new AcaoTrafFrenteNoArComplemento(this)},
                {"TrafTrasNoAr", new Lucy.Acoes.AcaoTrafTrasNoAr(this)},
                {"TrafBaixoNoAr", new AcaoTrafBaixoNoAr(this)},
                {"TrafNoAr", new AcaoTrafNoAr(this)},
                {"Especial1EmPe", new AcaoEspecial1EmPe(this)},                
                {"Especial1EmPeHit2", new AcaoEspecial1EmPeHit2(this)},
                {"Especial1EmPeHit3", new AcaoEspecial1EmPeHit3(this)},
                {"Especial1EmPeAgarrar", new AcaoEspecial1EmPeAgarrar(this)},
                {"Especial1EmPeCima", new AcaoEspecial1EmPeCima(this)},
                {"Especial2EmPe", new AcaoEspecial2EmPe(this)},
                {"Especial1NoAr", new AcaoEspecial1NoAr(this)},
                {"PuloParedeDaDireita", new AcaoPuloParedeDaDireita(this)},
                {"PuloParedeDaEsquerda", new AcaoPuloParedeDaEsquerda(this)},
                #endregion

                #region padrões
                {"Abaixar", new AcaoAbaixar(this)},
                {"InterromperAbaixar", new AcaoInterromperAbaixar(this)},
                {"LevantarAbaixada", new Lucy.Acoes.AcaoLevantarAbaixada(this)},
                {"InterromperLevantar", new AcaoInterromperLevantar(this)},
                {"AndarFrente", new AcaoAndarFrente(this)},
                {"AndarTras", new AcaoAndarTras(this)},
                {"PrepararPuloTras", new AcaoPrepararPuloTras(this)},
                {"PrepararPuloFrente", new AcaoPrepararPuloFrente(this)},
                {"PrepararPuloReto", new Lucy.Acoes.AcaoPrepararPuloReto(this)},
                {"PararAndarFrente", new Lucy.Acoes.AcaoPararAndarFrente(this)},
                {"PararAndarTras", new AcaoPararAndarTras(this)},
                {"PrepararDashTras", new AcaoPrepararDashTras(this)},
                {"PrepararDashFrente", new AcaoPrepararDashFrente(this)},
                {"PararCorrer", new AcaoPararCorrer(this)},                
                {"DefenderAbaixada", new AcaoDefenderAbaixada(this)},
                {"DefenderAbaixadaCiclo", new AcaoDefenderAbaixadaCiclo(this)},
                {"DefenderAbaixadaInterromper", new AcaoDefenderAbaixadaInterromper(this)},
                {"DefenderEmPe", new Lucy.Acoes.AcaoDefenderEmPe(this)},
                {"DefenderEmPeCiclo", new AcaoDefenderEmPeCiclo(this)},
                {"DefenderEmPeInterromper", new AcaoDefenderEmPeInterromper(this)},
                {"DefenderNoAr", new AcaoDefenderNoAr(this)},
                {"DefenderNoArCiclo", new AcaoDefenderNoArCiclo(this)},
                {"DefenderNoArInterromper", new AcaoDefenderNoArInterromper(this)},
                {"Recuperar", new AcaoRecuperar(this)}
                #endregion
            });
        }
        #endregion

        #region Eventos
        /// <summary>
        /// The fight screen is ignored, so this returns the same key in every match.
        /// </summary>
        public override string IdEstadoGingando(TelaLuta telaLuta)
        {
            return "Gingando";
        }

        /// <summary>
        /// Only the player slot matters. IndiceJogador.Um gets "Apresentacao1", and any other
        /// value, not just the second player, gets "Apresentacao2".
        /// </summary>
        public override string IdEstadoApresentacao(TelaLuta telaLuta)
        {
            if (IndiceJogador == IndiceJogador.Um) return "Apresentacao1";
            else return "Apresentacao2";
        }

        public override string IdEstadoVitoria(TelaLuta telaLuta)
        {
            // The Random comes from the service registry, so other code shares its sequence.
            // Replacing it with a new local instance would change that sharing.
            Random r = Servicos.Get<Random>();
            // Next(2) returns 0 or 1, so each victory state is picked about half the time. For
            // example, a roll of 1 leads to the else branch and "Vitoria2".
            int tipo = r.Next(2);
            if (tipo == 0) return "Vitoria1";
            else return "Vitoria2";
        }

        /// <summary>
        /// Returns a fixed key with no randomness and no dependence on the player slot.
        /// </summary>
        public override string IdEstadoPerderTempo(TelaLuta telaLuta)
        {
            return "PerderTempo";
        }
        #endregion

        #region Falas
        /// <summary>
        /// Takes no fight-screen parameter, unlike the IdEstado methods, so the current screen has
        /// to come from Servicos.
        /// </summary>
        public override FalaEstado FalaDerrota()
        {
            // Asks the registered TelaLuta for this character's opponent. A TelaLuta must be
            // registered when this runs.
            Personagem p = Servicos.Get<TelaLuta>().AdversarioDe(this);
            // PersonagemLucyB derives directly from Personagem, not from PersonagemLucy, so both
            // type checks are needed to cover both variants. If p is null, both checks fail and
            // the general pool is used.
            if (p is PersonagemLucy || p is PersonagemLucyB)
            {
                // Draws from the opponent-specific pool built in the constructor.
                return falasDerrotaMulheres.Pegar();
            }
            else
            {
                // Falls back to the inherited general pool, used for every opponent other than
                // Lucy and LucyB.
                return FalasDerrota.Pegar();
            }
        }

        /// <summary>
        /// Declared down here next to the speech code that reads it, but assigned in the
        /// constructor. It is readonly, so it cannot be rebuilt later.
        /// </summary>
        private readonly ListaAleatoria<FalaEstado> falasDerrotaMulheres;

        /// <summary>
        /// Returns a new list on each call, with the pain lines "009" and "010". The trailing
        /// constructor argument is 2 in every pool in this class, so changing it here would make
        /// this pool differ from the others.
        /// </summary>
        protected override ListaAleatoria<FalaEstado> CarregarFalasDano()
        {
            return new ListaAleatoria<FalaEstado>(new[]
                        {
                            new FalaEstado("009", 4),
                            new FalaEstado("010", 4)
                        }, 2);
        }

        /// <summary>
        /// This pool holds a single entry, so any draw from it can only produce "008".
        /// </summary>
        protected override ListaAleatoria<FalaEstado> CarregarFalasDanoPoke()
        {
            return new ListaAleatoria<FalaEstado>(new[]
                        {
                            new FalaEstado("008", 4)
                        }, 2);
        }

        /// <summary>
        /// Builds a new three-entry pool, "011" to "013", on each call, using the same duration and
        /// trailing argument as the other pools.
        /// </summary>
        protected override ListaAleatoria<FalaEstado> CarregarFalasQuebrandoEsfera()
        {
            return new ListaAleatoria<FalaEstado>(new[]
                        {
                            new FalaEstado("011", 4),
                            new FalaEstado("012", 4),
                            new FalaEstado("013", 4)
                        }, 2);
        }

        /// <summary>
        /// Covers "035" and "036". Keep it in step with falasDerrotaMulheres if those shared lines
        /// change, because that pool repeats both and adds "034".
        /// </summary>
        protected override ListaAleatoria<FalaEstado> CarregarFalasDerrota()
        {
            return new ListaAleatoria<FalaEstado>(new[]
                        {                            
                            new FalaEstado("035", 4),
                            new FalaEstado("036", 4)
                        }, 2);
        }
        #endregion
    }
}
