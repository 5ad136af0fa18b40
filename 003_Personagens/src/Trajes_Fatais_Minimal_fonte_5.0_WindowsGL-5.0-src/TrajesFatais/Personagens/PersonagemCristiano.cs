using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.Estruturas;
using Zalvovo.Engine.Graficos;
using Zalvovo.Engine.Recursos;
using Zalvovo.Engine.Recursos.Entidades;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Jogabilidade.Arremesso;
using Zalvovo.TrafMinimal.Jogabilidade.Defesa;
using Zalvovo.TrafMinimal.Jogabilidade.Interacoes;
using Zalvovo.TrafMinimal.Jogabilidade.Luta;
using Zalvovo.TrafMinimal.Jogabilidade.Luta.Botoes;
using Zalvovo.TrafMinimal.Jogabilidade.Luta.ParametrosAcao;
using Zalvovo.TrafMinimal.Jogabilidade.Projetil;
using Zalvovo.TrafMinimal.Jogabilidade.Projetil.TipoProjetil.Esfera;
using Zalvovo.TrafMinimal.Jogabilidade.Transicao;
using Zalvovo.TrafMinimal.Jogabilidade.Transicao.AcaoPara;
using Zalvovo.TrafMinimal.Jogabilidade.Transicao.AcaoPara.EsperarInterrupcao;
using Zalvovo.TrafMinimal.Jogabilidade.Transicao.EventosBotoes;
using Zalvovo.TrafMinimal.Jogabilidade.Transicao.EstadoCondicao;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Participantes;
using Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes;
using Zalvovo.TrafMinimal.Personagens.Cristiano.Estados;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Telas;
using TamanhoParticipante = Zalvovo.TrafMinimal.Jogabilidade.TamanhoParticipante;

namespace Zalvovo.TrafMinimal.Personagens
{
    public class PersonagemCristiano : Personagem
    {
        private readonly Paleta8Bits paletaPiscaUm;
        private readonly Paleta8Bits paletaPiscaDois;

        public int FramesSeMantemVoando { get; set; }

        public int FramesSoltouTraf { get; set; }

        protected override Paleta8Bits PaletaPiscaUm
        {
            get { return paletaPiscaUm; }
        }

        protected override Paleta8Bits PaletaPiscaDois
        {
            get { return paletaPiscaDois; }
        }

        public PersonagemCristiano()
            : base("Cristiano")
        {
            paletaPiscaUm = gerenciadorRecursos.Load<Paleta8Bits>(@"Conteudo\Paletas\piscada_1.plt");
            paletaPiscaDois = gerenciadorRecursos.Load<Paleta8Bits>(@"Conteudo\Paletas\piscada_2.plt");
        }

        protected override DepositoEstados CarregarDepositoEstados()
        {
            return new DepositoEstados(new Dictionary<string, Estado>
            {
                { EstadoContraAtacar.ID,                     new EstadoContraAtacar(this) },
                { EstadoAgarraoComeco.ID,                    new EstadoAgarraoComeco(this) },
                { EstadoAgarraoLeva.ID,                      new EstadoAgarraoLeva(this) },
                { EstadoAgarraoContinua.ID,                  new EstadoAgarraoContinua(this) },
                { EstadoAgarraoEmpurrado.ID,                 new EstadoAgarraoEmpurrado(this) },
                { EstadoAgarraoEscapando.ID,                 new EstadoAgarraoEscapando(this) },
                { EstadoDano01.ID,                           new EstadoDano01(this) },
                { EstadoDano01Chao.ID,                       new EstadoDano01Chao(this) },
                { EstadoDano02.ID,                           new EstadoDano02(this) },
                { EstadoDano03.ID,                           new EstadoDano03(this) },
                { EstadoDanoCaindo.ID,                       new EstadoDanoCaindo(this) },
                { EstadoLevantando.ID,                       new EstadoLevantando(this) },
                { EstadoVitoria1.ID,                         new EstadoVitoria1(this) },
                { EstadoVitoria2.ID,                         new EstadoVitoria2(this) },
                { EstadoApresentacao1.ID,                    new EstadoApresentacao1(this) },
                { EstadoApresentacao2.ID,                    new EstadoApresentacao2(this) },
                { EstadoGingando.ID,                         new EstadoGingando(this) },
                { EstadoVirandoEmPe.ID,                      new EstadoVirandoEmPe(this) },
                { EstadoLevantarTrafFrente.ID,               new EstadoLevantarTrafFrente(this) },
                { EstadoLevantarTrafTras.ID,                 new EstadoLevantarTrafTras(this) },
                { EstadoTrafFrenteEmPe.ID,                   new EstadoTrafFrenteEmPe(this) },
                { EstadoTrafTrasEmPe.ID,                     new EstadoTrafTrasEmPe(this) },
                { EstadoTrafBaixoEmPe.ID,                    new EstadoTrafBaixoEmPe(this) },
                { EstadoTrafBaixoTrasEmPe.ID,                new EstadoTrafBaixoTrasEmPe(this) },
                { EstadoTrafCimaEmPe.ID,                     new EstadoTrafCimaEmPe(this) },
                { EstadoCancelarTrafCimaEmPe.ID,             new EstadoCancelarTrafCimaEmPe(this) },
                { EstadoTrafEmPe.ID,                         new EstadoTrafEmPe(this) },
                { EstadoTrafFrenteNoAr.ID,                   new EstadoTrafFrenteNoAr(this) },
                { EstadoTrafTrasNoAr.ID,                     new EstadoTrafTrasNoAr(this) },
                { EstadoTrafBaixoNoAr.ID,                    new EstadoTrafBaixoNoAr(this) },
                { EstadoTrafBaixoNoArPousando.ID,            new EstadoTrafBaixoNoArPousando(this) },
                { EstadoTrafNoAr.ID,                         new EstadoTrafNoAr(this) },
                { EstadoEspecial1EmPe.ID,                    new EstadoEspecial1EmPe(this) },
                { EstadoEspecial1EmPePousando.ID,            new EstadoEspecial1EmPePousando(this) },
                { EstadoEspecial2EmPe.ID,                    new EstadoEspecial2EmPe(this) },
                { EstadoEspecial2EmPeAtaque.ID,              new EstadoEspecial2EmPeAtaque(this) },
                { EstadoEspecial2EmPePousando.ID,            new EstadoEspecial2EmPePousando(this) },
                { EstadoEspecial1NoAr.ID,                    new EstadoEspecial1NoAr(this) },
                { EstadoEspecial1NoArParede.ID,              new EstadoEspecial1NoArParede(this) },
                { EstadoIniciarVoo.ID,                       new EstadoIniciarVoo(this) },
                { EstadoImpulsoVoo.ID,                       new EstadoImpulsoVoo(this) },
                { EstadoVoando.ID,                           new EstadoVoando(this) },
                { EstadoPararVoo.ID,                         new EstadoPararVoo(this) },
                { EstadoPousarVoo.ID,                        new EstadoPousarVoo(this) },
                { EstadoPuloParedeDaDireita.ID,              new EstadoPuloParedeDaDireita(this) },
                { EstadoPuloParedeDaEsquerda.ID,             new EstadoPuloParedeDaEsquerda(this) },
                { EstadoAbaixando.ID,                        new EstadoAbaixando(this) },
                { EstadoAbaixado.ID,                         new EstadoAbaixado(this) },
                { EstadoLevantandoAbaixado.ID,               new EstadoLevantandoAbaixado(this) },
                { EstadoVirandoAbaixado.ID,                  new EstadoVirandoAbaixado(this) },
                { EstadoAndandoFrente.ID,                    new EstadoAndandoFrente(this) },
                { EstadoAndandoTras.ID,                      new EstadoAndandoTras(this) },
                { EstadoPreparandoPuloReto.ID,               new EstadoPreparandoPuloReto(this) },
                { EstadoPulandoRetoBaixo.ID,                 new EstadoPulandoRetoBaixo(this) },
                { EstadoPulandoRetoAlto.ID,                  new EstadoPulandoRetoAlto(this) },
                { EstadoPreparandoPuloTras.ID,               new EstadoPreparandoPuloTras(this) },
                { EstadoPulandoTrasBaixo.ID,                 new EstadoPulandoTrasBaixo(this) },
                { EstadoPulandoTrasAlto.ID,                  new EstadoPulandoTrasAlto(this) },
                { EstadoPreparandoPuloFrente.ID,             new EstadoPreparandoPuloFrente(this) },
                { EstadoPulandoFrenteBaixo.ID,               new EstadoPulandoFrenteBaixo(this) },
                { EstadoPulandoFrenteAlto.ID,                new EstadoPulandoFrenteAlto(this) },
                { EstadoPousando.ID,                         new EstadoPousando(this) },
                { EstadoParandoAndar.ID,                     new EstadoParandoAndar(this) },
                { EstadoPreparandoDashTras.ID,               new EstadoPreparandoDashTras(this) },
                { EstadoDashTrasCurto.ID,                    new EstadoDashTrasCurto(this) },
                { EstadoDashTrasLongo.ID,                    new EstadoDashTrasLongo(this) },
                { EstadoPreparandoDashFrente.ID,             new EstadoPreparandoDashFrente(this) },
                { EstadoDashFrenteCurto.ID,                  new EstadoDashFrenteCurto(this) },
                { EstadoDashFrenteLongo.ID,                  new EstadoDashFrenteLongo(this) },
                { EstadoCorrendoFrente.ID,                   new EstadoCorrendoFrente(this) },
                { EstadoParandoCorrer.ID,                    new EstadoParandoCorrer(this) },
                { EstadoDefenderAbaixadoInicio.ID,           new EstadoDefenderAbaixadoInicio(this) },
                { EstadoDefenderAbaixadoCiclo.ID,            new EstadoDefenderAbaixadoCiclo(this) },
                { EstadoDefenderAbaixadoFim.ID,              new EstadoDefenderAbaixadoFim(this) },
                { EstadoDefenderEmPeInicio.ID,               new EstadoDefenderEmPeInicio(this) },
                { EstadoDefenderEmPeCiclo.ID,                new EstadoDefenderEmPeCiclo(this) },
                { EstadoDefenderEmPeFim.ID,                  new EstadoDefenderEmPeFim(this) },
                { EstadoDefenderEmPeQuebrando.ID,            new EstadoDefenderEmPeQuebrando(this) },
                { EstadoDefenderNoArInicio.ID,               new EstadoDefenderNoArInicio(this) },
                { EstadoDefenderNoArCiclo.ID,                new EstadoDefenderNoArCiclo(this) },
                { EstadoDefenderNoArFim.ID,                  new EstadoDefenderNoArFim(this) },
                { EstadoDefenderNoArQuebrando.ID,            new EstadoDefenderNoArQuebrando(this) },
                { EstadoRecuperandoParede.ID,                new EstadoRecuperandoParede(this) },
                { EstadoRecuperandoChao.ID,                  new EstadoRecuperandoChao(this) }
            });
        }

        protected override DepositoAcoes CarregarDepositoAcoes()
        {
            return new DepositoAcoes(new Dictionary<string, Acao>
            {
                { AcaoContraAtacar.ID,                        new AcaoContraAtacar(this) },
                { AcaoAgarrar.ID,                             new AcaoAgarrar(this) },
                { AcaoEscaparAgarrao.ID,                      new AcaoEscaparAgarrao(this) },

                { AcaoLevantarTrafFrente.ID,                  new AcaoLevantarTrafFrente(this) },
                { AcaoLevantarTrafTras.ID,                    new AcaoLevantarTrafTras(this) },
                { AcaoTrafFrenteEmPe.ID,                      new AcaoTrafFrenteEmPe(this) },
                { AcaoTrafTrasEmPe.ID,                        new AcaoTrafTrasEmPe(this) },
                { AcaoTrafBaixoEmPe.ID,                       new AcaoTrafBaixoEmPe(this) },
                { AcaoTrafBaixoTrasEmPe.ID,                   new AcaoTrafBaixoTrasEmPe(this) },
                { AcaoTrafCimaEmPe.ID,                        new AcaoTrafCimaEmPe(this) },
                { AcaoTrafEmPe.ID,                            new AcaoTrafEmPe(this) },

                { AcaoTrafFrenteNoAr.ID,                      new AcaoTrafFrenteNoAr(this) },
                { AcaoTrafTrasNoAr.ID,                        new AcaoTrafTrasNoAr(this) },
                { AcaoTrafBaixoNoAr.ID,                       new AcaoTrafBaixoNoAr(this) },
                { AcaoTrafNoAr.ID,                            new AcaoTrafNoAr(this) },

                { AcaoEspecial1EmPe.ID,                       new AcaoEspecial1EmPe(this) },
                { AcaoEspecial2EmPe.ID,                       new AcaoEspecial2EmPe(this) },
                { AcaoEspecial2EmPeAtaque.ID,                 new AcaoEspecial2EmPeAtaque(this) },
                { AcaoEspecial1NoAr.ID,                       new AcaoEspecial1NoAr(this) },

                { AcaoIniciarVoo.ID,                          new AcaoIniciarVoo(this) },
                { AcaoImpulsoVoo.ID,                          new AcaoImpulsoVoo(this) },

                { AcaoPuloParedeDaDireita.ID,                 new AcaoPuloParedeDaDireita(this) },
                { AcaoPuloParedeDaEsquerda.ID,                new AcaoPuloParedeDaEsquerda(this) },

                { AcaoAbaixar.ID,                             new AcaoAbaixar(this) },
                { AcaoInterromperAbaixar.ID,                  new AcaoInterromperAbaixar(this) },
                { AcaoLevantarAbaixado.ID,                    new AcaoLevantarAbaixado(this) },
                { AcaoInterromperLevantar.ID,                 new AcaoInterromperLevantar(this) },

                { AcaoAndarFrente.ID,                         new AcaoAndarFrente(this) },
                { AcaoAndarTras.ID,                           new AcaoAndarTras(this) },
                { AcaoPrepararPuloTras.ID,                    new AcaoPrepararPuloTras(this) },
                { AcaoPrepararPuloFrente.ID,                  new AcaoPrepararPuloFrente(this) },
                { AcaoPrepararPuloReto.ID,                    new AcaoPrepararPuloReto(this) },
                { AcaoPararAndarFrente.ID,                    new AcaoPararAndarFrente(this) },
                { AcaoPararAndarTras.ID,                      new AcaoPararAndarTras(this) },
                { AcaoPrepararDashTras.ID,                    new AcaoPrepararDashTras(this) },
                { AcaoPrepararDashFrente.ID,                  new AcaoPrepararDashFrente(this) },
                { AcaoPararCorrer.ID,                         new AcaoPararCorrer(this) },

                { AcaoDefenderAbaixado.ID,                    new AcaoDefenderAbaixado(this) },
                { AcaoDefenderAbaixadoCiclo.ID,               new AcaoDefenderAbaixadoCiclo(this) },
                { AcaoDefenderAbaixadoInterromper.ID,         new AcaoDefenderAbaixadoInterromper(this) },
                { AcaoDefenderEmPe.ID,                        new AcaoDefenderEmPe(this) },
                { AcaoDefenderEmPeCiclo.ID,                   new AcaoDefenderEmPeCiclo(this) },
                { AcaoDefenderEmPeInterromper.ID,             new AcaoDefenderEmPeInterromper(this) },
                { AcaoDefenderNoAr.ID,                        new AcaoDefenderNoAr(this) },
                { AcaoDefenderNoArCiclo.ID,                   new AcaoDefenderNoArCiclo(this) },
                { AcaoDefenderNoArInterromper.ID,             new AcaoDefenderNoArInterromper(this) },

                { AcaoRecuperar.ID,                           new AcaoRecuperar(this) },
            });
        }

        public override string IdEstadoGingando(TelaLuta telaLuta)
        {
            return EstadoGingando.ID;
        }

        public override string IdEstadoApresentacao(TelaLuta telaLuta)
        {
            return IndiceJogador == IndiceJogador.Um ? EstadoApresentacao1.ID : EstadoApresentacao2.ID;
        }

        public override string IdEstadoVitoria(TelaLuta telaLuta)
        {
            Random random;
            int numero;
            random = Servicos.Get<Random>();
            numero = random.Next(2);
            return numero == 0 ? EstadoVitoria1.ID : EstadoVitoria2.ID;
        }

        public override string IdEstadoPerderTempo(TelaLuta telaLuta)
        {
            return "PerderTempo";
        }

        protected override ListaAleatoria<FalaEstado> CarregarFalasDano()
        {
            return new ListaAleatoria<FalaEstado>(new[]
            {
                new FalaEstado("UH",     4),
                new FalaEstado("UH3",    4),
                new FalaEstado("UH4",    4),
                new FalaEstado("UH5",    4),
            }, 2);
        }

        protected override ListaAleatoria<FalaEstado> CarregarFalasDanoPoke()
        {
            return CarregarFalasDano();
        }

        protected override ListaAleatoria<FalaEstado> CarregarFalasQuebrandoEsfera()
        {
            return CarregarFalasDano();
        }

        protected override ListaAleatoria<FalaEstado> CarregarFalasDerrota()
        {
            return new ListaAleatoria<FalaEstado>(new[]
            {
                new FalaEstado("MALDIÇÃO",   4),
                new FalaEstado("NÃO É JUSTO-001", 4)
            }, 2);
        }

    }
}
