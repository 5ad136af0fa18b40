/*
 * Resolves contact between the two fighters of a TelaLuta each frame. ProcessarColisoesAtaques
 * first detects hits in both directions, then resolves each side using the other side's result,
 * then switches off the boxes that connected. Each detection ends as an attack clash, a body hit
 * (or grab) or a guarded hit. Each type changes life, Gana, states, hitstop, sparks and sounds.
 * ProcessarColisoesSolidas pushes overlapping solid boxes apart within the stage walls, and
 * ProcessarColisoesDeParedes clamps a single entity between those walls.
 */
using System;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Telas;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal
{
    public class ProcessadorColisoes
    {
        public ProcessadorColisoes(TelaLuta telaLuta)
        {
            this.telaLuta = telaLuta;
            // A single Random from the service registry picks the random block sounds and voice
            // lines.
            random = Servicos.Get<Random>();
        }

        private readonly Random random;

        private readonly TelaLuta telaLuta;

        /// <summary>
        /// This and the following tuning values are read from Constantes.Geral on every access.
        /// </summary>
        private float AtritoHorizontalColisaoCorpo
        {
            get
            {
                return Zalvovo.TrafMinimal.New.Constantes.Geral.Float("ColisaoCorpo.AtritoHorizontal");
            }
        }

        private float GravidadeColisaoCorpo
        {
            get
            {
                return Zalvovo.TrafMinimal.New.Constantes.Geral.Float("ColisaoCorpo.Gravidade");
            }
        }

        private float AtritoHorizontalMinimoNoChao
        {
            get
            {
                return Zalvovo.TrafMinimal.New.Constantes.Geral.Float("RecuoColisao.AtritoHorizontalMinimoNoChao");
            }
        }

        private float ImpulsoVerticalNoAr
        {
            get
            {
                return Zalvovo.TrafMinimal.New.Constantes.Geral.Float("RecuoColisao.ImpulsoVerticalNoAr");
            }
        }

        public void ProcessarColisoesAtaques(long framejogo)
        {
            // Both detections run before either resolution, so state changes made while resolving
            // one side do not alter what the other side detected.
            var primeiroDeteccao = DetectarColisoesAtaques(telaLuta.PersonagemUm, telaLuta.PersonagemDois);
            var segundoDeteccao = DetectarColisoesAtaques(telaLuta.PersonagemDois, telaLuta.PersonagemUm);

            // Each call also receives the opposite detection, which ResolverColisaoCorpo checks to
            // decide whether the attacker gets hitstop.
            ResolverColisoesAtaques(primeiroDeteccao, telaLuta.PersonagemUm, telaLuta.PersonagemDois, framejogo, segundoDeteccao);
            ResolverColisoesAtaques(segundoDeteccao, telaLuta.PersonagemDois, telaLuta.PersonagemUm, framejogo, primeiroDeteccao);

            // Boxes that connected are marked EstaViva = false only after both resolutions have
            // run.
            foreach (var caixaColisao in primeiroDeteccao.CaixasColisaoParaDesativar)
            {
                caixaColisao.EstaViva = false;
            }
            foreach (var caixaColisao in segundoDeteccao.CaixasColisaoParaDesativar)
            {
                caixaColisao.EstaViva = false;
            }
        }

        private void ResolverColisoesAtaques(DeteccaoColisoesAtaque deteccaoColisoesAtaque, Personagem atacante, Personagem defensor, long frameJogo, DeteccaoColisoesAtaque deteccaoColisoesAtaqueDefensor)
        {
            if (!deteccaoColisoesAtaque.AconteceuAlgumaColisao)
            {
                return;
            }

            // The current states are cast to the gameplay EstadoPersonagem to reach Especial and
            // the hit and defend callbacks.
            var estadoAtacante = (Zalvovo.TrafMinimal.Jogabilidade.EstadoPersonagem)atacante.ControladorEstados.EstadoAtual;
            var estadoDefensor = (Zalvovo.TrafMinimal.Jogabilidade.EstadoPersonagem)defensor.ControladorEstados.EstadoAtual;

            // In an attack clash only this call's attacker gets the 12-frame pause, tremble, 40
            // Gana (unless the move is special) and knockback. The other fighter is handled only
            // if its own detection ended the same way.
            if (deteccaoColisoesAtaque.TipoColisaoFinal == TipoCaixaColisao.Ataque)
            {
                atacante.SuspenderAtualizar(12);

                telaLuta.InserirSpark(new Choque(deteccaoColisoesAtaque.AreaColisao), PosicaoNaCamada.Frente);

                atacante.Tremer(12);

                if (!estadoAtacante.Especial)
                {
                    atacante.Gana += 40;
                }

                // The attacker is pushed back according to the defender's facing.
                AplicarRecuo(atacante, defensor);

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("choque_de_ataques").Play(0.5f, 0.0f, 0.0f);

                estadoAtacante.AcertandoAtaque();
            }
            else if (deteccaoColisoesAtaque.TipoColisaoFinal == TipoCaixaColisao.Corpo)
            {
                if (deteccaoColisoesAtaque.CaixaColisao.Agarrao)
                {
                    ResolverColisaoAgarrao(deteccaoColisoesAtaque, atacante, defensor, frameJogo, deteccaoColisoesAtaqueDefensor, estadoAtacante, estadoDefensor);
                }
                else
                {
                    ResolverColisaoCorpo(deteccaoColisoesAtaque, atacante, defensor, frameJogo, deteccaoColisoesAtaqueDefensor, estadoAtacante, estadoDefensor, true);
                }
            }
            else if (deteccaoColisoesAtaque.TipoColisaoFinal == TipoCaixaColisao.Defesa)
            {
                // Life is handled in chunks of 20, and one hit never crosses a chunk boundary. For
                // example, Vida 47 gives 7, so DanoDefesa 10 removes only 7, leaving 40. Vida 40
                // gives 0, which becomes a full 20.
                int vidaParaCalculoPosse = defensor.Vida % 20;
                if (vidaParaCalculoPosse == 0) vidaParaCalculoPosse = 20;

                int danoQueSeraCausado = Math.Min(vidaParaCalculoPosse, deteccaoColisoesAtaque.CaixaColisao.DanoDefesa);

                defensor.Vida -= danoQueSeraCausado;
                // If guard damage brings life to exactly 0, the hit is treated as a body hit with
                // causarDano false, so no further damage is taken. The guard effects below are
                // skipped.
                if (defensor.Vida == 0)
                {
                    ResolverColisaoCorpo(deteccaoColisoesAtaque, atacante, defensor, frameJogo, deteccaoColisoesAtaqueDefensor, estadoAtacante, estadoDefensor, false);
                    return;
                }

                telaLuta.InserirSpark(new Defesa(deteccaoColisoesAtaque.AreaColisao), PosicaoNaCamada.Frente);

                defensor.Tremer(12);

                if (!estadoAtacante.Especial)
                {
                    atacante.Gana += 10;
                }
                defensor.Gana += 20;

                // Here the defender is the one knocked back, pushed according to the attacker's
                // facing.
                AplicarRecuo(defensor, atacante);

                if (random.Next(2) == 0)
                {
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Bloquear 1").Play();
                }
                else
                {
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Bloquear 2").Play();
                }

                estadoAtacante.AcertandoDefesa();
                estadoDefensor.Defendendo();

                // When the guard damage empties the current 20-point chunk, the defender switches
                // to a guard-break state chosen by whether she is on the ground or in the air. The
                // new state is updated at once with the current frame.
                if (vidaParaCalculoPosse - danoQueSeraCausado == 0)
                {
                    defensor.ControladorEstados.TrocarEstado(defensor.EstaNoChao ? "DefenderEmPeQuebrando" : "DefenderNoArQuebrando", 0);
                    defensor.Update(frameJogo);
                }

                // Both fighters pause 12 frames, applied after any guard-break state switch.
                atacante.SuspenderAtualizar(12);
                defensor.SuspenderAtualizar(12);
            }
        }

        private void ResolverColisaoAgarrao(DeteccaoColisoesAtaque deteccaoColisoesAtaque, Personagem atacante, Personagem defensor, long frameJogo, DeteccaoColisoesAtaque deteccaoColisoesAtaqueDefensor, Zalvovo.TrafMinimal.Jogabilidade.EstadoPersonagem estadoAtacante, Zalvovo.TrafMinimal.Jogabilidade.EstadoPersonagem estadoDefensor)
        {
            // A grab forces the defender into "AgarraoLeva" and, for an insoltavel grab, locks her
            // control. Her new state then runs once before she is placed 65 units from the
            // attacker.
            defensor.ControladorEstados.TrocarEstado("AgarraoLeva", 0);
            if(deteccaoColisoesAtaque.CaixaColisao.AgarraoInsoltavel)
            {
                defensor.EstaControlavel = false;
            }
            defensor.Update(frameJogo);
            // A defender facing right lands at attacker X minus 65, otherwise at X plus 65. For
            // example, attacker X 300 and defender facing right gives 235. Y is kept.
            int sinal = defensor.ViradoParaDireita ? -65 : 65;
            defensor.Posicao = new Vector2(atacante.Posicao.X + sinal, defensor.Posicao.Y);
            estadoAtacante.AcertandoCorpo(deteccaoColisoesAtaque);
        }

        private void ResolverColisaoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque, Personagem atacante, Personagem defensor, long frameJogo, DeteccaoColisoesAtaque deteccaoColisoesAtaqueDefensor, Zalvovo.TrafMinimal.Jogabilidade.EstadoPersonagem estadoAtacante, Zalvovo.TrafMinimal.Jogabilidade.EstadoPersonagem estadoDefensor, bool causarDano)
        {
            // An attacker facing right multiplies Forca.X by -1, and one facing left keeps its
            // sign.
            int sinalIndo = atacante.ViradoParaDireita ? -1 : 1;
            defensor.AplicarFisica(deteccaoColisoesAtaque.CaixaColisao.Forca.X * sinalIndo, deteccaoColisoesAtaque.CaixaColisao.Forca.Y, AtritoHorizontalColisaoCorpo, 0, 0, GravidadeColisaoCorpo, false);

            // This uses the same 20-point chunk rule as guarding. For example, Vida 60 and Dano 25
            // give a chunk of 20, so 20 is dealt, life drops to 40 and the hit counts as a break.
            int vidaParaCalculoPosse = defensor.Vida % 20;
            if (vidaParaCalculoPosse == 0) vidaParaCalculoPosse = 20;

            int danoQueSeraCausado = Math.Min(vidaParaCalculoPosse, deteccaoColisoesAtaque.CaixaColisao.Dano);

            defensor.Vida -= (causarDano ? danoQueSeraCausado : 0);

            string reacao = String.Empty;
            bool quebrou = false;

            // The attacker's current state id goes to the anti-loop control before the reaction is
            // chosen.
            defensor.IdentificadorCombos.ControleAntiLoop.NovoGolpe(atacante.ControladorEstados.EstadoAtual.Id);
            // The reaction is picked in priority order. A break or zero life gives Dano03. If she
            // is already in Dano03, ReacaoGolpeCombo is mapped with ManterAtual giving Dano02 and
            // Alternar giving Dano01. During a combo (QuantidadeAcertos > 0), ManterAtual repeats
            // the last reaction and Alternar flips it. Otherwise ReacaoGolpeSolto decides, and
            // anything but Dano01 gives Dano02.
            if (defensor.Vida == 0 || vidaParaCalculoPosse - danoQueSeraCausado == 0)
            {
                quebrou = true;
                reacao = "Dano03";
            }
            else if (defensor.ControladorEstados.EstadoAtual.Id == "Dano03")
            {
                if (deteccaoColisoesAtaque.CaixaColisao.ReacaoGolpeCombo == ReacaoGolpeCombo.Dano01) reacao = "Dano01";
                else if (deteccaoColisoesAtaque.CaixaColisao.ReacaoGolpeCombo == ReacaoGolpeCombo.Dano02) reacao = "Dano02";
                else if (deteccaoColisoesAtaque.CaixaColisao.ReacaoGolpeCombo == ReacaoGolpeCombo.ManterAtual) reacao = "Dano02";
                else if (deteccaoColisoesAtaque.CaixaColisao.ReacaoGolpeCombo == ReacaoGolpeCombo.Alternar) reacao = "Dano01";
            }
            else if (defensor.IdentificadorCombos.QuantidadeAcertos > 0)
            {
                if (deteccaoColisoesAtaque.CaixaColisao.ReacaoGolpeCombo == ReacaoGolpeCombo.Dano01) reacao = "Dano01";
                else if (deteccaoColisoesAtaque.CaixaColisao.ReacaoGolpeCombo == ReacaoGolpeCombo.Dano02) reacao = "Dano02";
                else if (deteccaoColisoesAtaque.CaixaColisao.ReacaoGolpeCombo == ReacaoGolpeCombo.ManterAtual)
                {
                    reacao = defensor.IdentificadorCombos.UltimaReacaoGolpe == ReacaoGolpeSolto.Dano01 ? "Dano01" : "Dano02";
                }
                else if (deteccaoColisoesAtaque.CaixaColisao.ReacaoGolpeCombo == ReacaoGolpeCombo.Alternar)
                {
                    reacao = defensor.IdentificadorCombos.UltimaReacaoGolpe == ReacaoGolpeSolto.Dano01 ? "Dano02" : "Dano01";
                }
            }
            else if (deteccaoColisoesAtaque.CaixaColisao.ReacaoGolpeSolto == ReacaoGolpeSolto.Dano01)
            {
                reacao = "Dano01";
            }
            else
            {
                reacao = "Dano02";
            }

            defensor.ControladorEstados.TrocarEstado(reacao, 0);
            // The new reaction state is updated immediately, so it acts in this same frame.
            defensor.Update(frameJogo);

            if (quebrou)
            {
                // The sphere-break voice line plays only if the defender still has life left.
                if (defensor.Vida > 0) defensor.ControladorFalas.ReproduzirFala(defensor.FalaQuebrandoEsfera());
            }
            else
            {
                // There is a 1 in 4 chance of a pain line, using the poke line for Fraco hits and
                // the normal damage line for the others.
                if (random.Next(4) == 0)
                {
                    if (deteccaoColisoesAtaque.CaixaColisao.TipoGolpe == TipoGolpe.Fraco)
                    {
                        defensor.ControladorFalas.ReproduzirFala(defensor.FalaDanoPoke());
                    }
                    else
                    {
                        defensor.ControladorFalas.ReproduzirFala(defensor.FalaDano());
                    }
                }
            }

            // Every body hit gets the AtaqueFraco spark in front. Corte, Medio, Forte and Especial
            // add layered sparks, and Corte adds the special spark only when the attacker's state
            // is Especial.
            telaLuta.InserirSpark(new AtaqueFraco(deteccaoColisoesAtaque.AreaColisao, atacante.ViradoParaDireita), PosicaoNaCamada.Frente);

            switch (deteccaoColisoesAtaque.CaixaColisao.TipoGolpe)
            {
                case TipoGolpe.Corte:
                    telaLuta.InserirSpark(new Corte(deteccaoColisoesAtaque.AreaColisao, atacante.ViradoParaDireita), PosicaoNaCamada.Meio);
                    if (((Zalvovo.TrafMinimal.Jogabilidade.EstadoPersonagem)atacante.ControladorEstados.EstadoAtual).Especial)
                    {
                        telaLuta.InserirSpark(new AtaqueEspecial(deteccaoColisoesAtaque.AreaColisao, atacante.ViradoParaDireita), PosicaoNaCamada.Tras);
                    }
                    break;
                case TipoGolpe.Medio:
                case TipoGolpe.Forte:
                    telaLuta.InserirSpark(new AtaqueNormal(deteccaoColisoesAtaque.AreaColisao, atacante.ViradoParaDireita), PosicaoNaCamada.Meio);
                    break;
                case TipoGolpe.Especial:
                    telaLuta.InserirSpark(new AtaqueNormal(deteccaoColisoesAtaque.AreaColisao, atacante.ViradoParaDireita), PosicaoNaCamada.Meio);
                    telaLuta.InserirSpark(new AtaqueEspecial(deteccaoColisoesAtaque.AreaColisao, atacante.ViradoParaDireita), PosicaoNaCamada.Tras);
                    break;
                default:
                    break;
            }

            // Each side gains 10 Gana, except the attacker during a special move.
            if (!estadoAtacante.Especial)
            {
                atacante.Gana += 10;
            }
            defensor.Gana += 10;

            string somGolpe;
            // On a knockout, the golpeado flag is set for whichever player was hit and a finishing
            // sound plays. No hitstop or tremble is applied in this branch.
            if (defensor.Vida <= 0)
            {
                if (telaLuta.PersonagemUm == defensor)
                {
                    telaLuta.PersonagemUmFoiGolpeado = true;
                }
                else if (telaLuta.PersonagemDois == defensor)
                {
                    telaLuta.PersonagemDoisFoiGolpeado = true;
                }
                somGolpe = deteccaoColisoesAtaque.CaixaColisao.TipoGolpe == TipoGolpe.Corte ? "Facão_Hit5(Down!)3" : "Atingir Final de Round";
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom(somGolpe).Play();
            }
            else
            {
                switch (deteccaoColisoesAtaque.CaixaColisao.TipoGolpe)
                {
                    case TipoGolpe.Medio:
                        somGolpe = "Porrada_ Media2";
                        break;
                    case TipoGolpe.Fraco:
                        somGolpe = "Porrada_ Fraco2";
                        break;
                    case TipoGolpe.Forte:
                        somGolpe = "Porrada_ Forte1";
                        break;
                    case TipoGolpe.Especial:
                        somGolpe = "Porrada_ Especial";
                        break;
                    case TipoGolpe.Corte:
                        somGolpe = "Facão_Hit5";
                        break;
                    default:
                        somGolpe = "Porrada_ Media2";
                        break;
                }
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom(somGolpe).Play();

                // When the defender's own detection this frame also ended as a body hit, only the
                // defender is paused, and the attacker gets no PausaAtacante.
                if (deteccaoColisoesAtaqueDefensor.TipoColisaoFinal != TipoCaixaColisao.Corpo)
                {
                    atacante.SuspenderAtualizar(deteccaoColisoesAtaque.CaixaColisao.PausaAtacante);
                }
                defensor.SuspenderAtualizar(deteccaoColisoesAtaque.CaixaColisao.PausaOponente);
                defensor.Tremer(deteccaoColisoesAtaque.CaixaColisao.PausaOponente);
            }

            estadoAtacante.AcertandoCorpo(deteccaoColisoesAtaque);
            estadoDefensor.LevandoAtaque();

            // The reaction is stored for the next ManterAtual or Alternar choice. Dano03 is
            // recorded as Dano02 because anything other than Dano01 maps to it.
            defensor.IdentificadorCombos.NovoAcerto(reacao == "Dano01" ? ReacaoGolpeSolto.Dano01 : ReacaoGolpeSolto.Dano02);
        }

        private void AplicarRecuo(Personagem personagem, Personagem personagemAdversario, float impulso = 6)
        {
            // aumenta atrito caso o personagem esteja no chão
            personagem.Atrito = personagem.EstaNoChao
                ? new Vector2(Math.Max(personagem.Atrito.X, AtritoHorizontalMinimoNoChao), personagem.Atrito.Y)
                : personagem.Atrito;
            // The push follows the adversary's facing: right gives +impulso (6 by default), left
            // gives -impulso.
            var impulsoHorizontal = personagemAdversario.ViradoParaDireita ? impulso : -impulso;
            var impulsoVertical = 0f;

            // caso personagem esteja no ar e com movimento horizontal no mesmo sentido do impulso
            // diminuir movimento vertical para fazer a tela "descer"
            // caso esteja no sentido contrario o movimento vertical aumenta no sentido positivo
            if (!personagem.EstaNoChao && personagem.Velocidade.X != 0)
            {
                // For example, in the air with Velocidade.X = 2 and the adversary facing right
                // (+6), the signs match and ImpulsoVerticalNoAr is added to Y. With Velocidade.X =
                // -2, it is subtracted instead.
                if (Math.Sign(personagem.Velocidade.X) == Math.Sign(impulsoHorizontal))
                {
                    impulsoVertical = ImpulsoVerticalNoAr;
                }
                else
                {
                    impulsoVertical = -ImpulsoVerticalNoAr;
                }
            }
            // The impulses are added to the current velocity rather than replacing it.
            personagem.Velocidade = new Vector2(personagem.Velocidade.X + impulsoHorizontal, personagem.Velocidade.Y + impulsoVertical);
        }

        private DeteccaoColisoesAtaque DetectarColisoesAtaques(Personagem atacante, Personagem defensor)
        {
            var deteccaoColisoesAtaque = new DeteccaoColisoesAtaque();

            // Each attacker box is tested against the defender's body, attack and defense boxes in
            // that order, and each loop stops at its first overlap. Later loops overwrite
            // TipoColisaoFinal and AreaColisao, so for one box a defense overlap beats attack, and
            // attack beats body. Across boxes, the last box that overlapped anything sets
            // CaixaColisao.
            foreach (var caixaColisao in atacante.CaixasColisaoAtaque)
            {
                bool achou = false;

                foreach (var caixaColisaoCorpo in defensor.CaixasColisaoCorpo)
                {
                    var interseccao = Rectangle.Intersect(caixaColisao.AreaAtual, caixaColisaoCorpo.AreaAtual);
                    if (!interseccao.IsEmpty)
                    {
                        deteccaoColisoesAtaque.AconteceuAlgumaColisao = true;
                        deteccaoColisoesAtaque.TipoColisaoFinal = TipoCaixaColisao.Corpo;
                        deteccaoColisoesAtaque.AreaColisao = interseccao;

                        achou = true;
                        break;
                    }
                }

                foreach (var caixaColisaoAtaque in defensor.CaixasColisaoAtaque)
                {
                    // Grab boxes never clash with attack boxes on either side.
                    if (caixaColisao.Agarrao || caixaColisaoAtaque.Agarrao) continue;
                    var interseccao = Rectangle.Intersect(caixaColisao.AreaAtual, caixaColisaoAtaque.AreaAtual);
                    if (!interseccao.IsEmpty)
                    {
                        deteccaoColisoesAtaque.AconteceuAlgumaColisao = true;
                        deteccaoColisoesAtaque.TipoColisaoFinal = TipoCaixaColisao.Ataque;
                        deteccaoColisoesAtaque.AreaColisao = interseccao;

                        achou = true;
                        break;
                    }
                }

                foreach (var caixaColisaoDefesa in defensor.CaixasColisaoDefesa)
                {
                    // Grabs cannot be guarded. A low attack is blocked only by a low guard box,
                    // and a high attack only by a high one.
                    if (caixaColisao.Agarrao) continue;
                    if (caixaColisao.Baixo && !caixaColisaoDefesa.Baixo) continue;
                    if (caixaColisao.Cima && !caixaColisaoDefesa.Cima) continue;
                    var interseccao = Rectangle.Intersect(caixaColisao.AreaAtual, caixaColisaoDefesa.AreaAtual);
                    if (!interseccao.IsEmpty)
                    {
                        deteccaoColisoesAtaque.AconteceuAlgumaColisao = true;
                        deteccaoColisoesAtaque.TipoColisaoFinal = TipoCaixaColisao.Defesa;
                        deteccaoColisoesAtaque.AreaColisao = interseccao;

                        achou = true;
                        break;
                    }
                }

                if (achou)
                {
                    deteccaoColisoesAtaque.CaixasColisaoParaDesativar.Add(caixaColisao);
                    deteccaoColisoesAtaque.CaixaColisao = caixaColisao;
                }
            }

            return deteccaoColisoesAtaque;
        }

        public void ProcessarColisoesSolidas()
        {
            // Without a solid box on both fighters there is nothing to separate.
            if (telaLuta.PersonagemUm.CaixaColisaoSolida == null || telaLuta.PersonagemDois.CaixaColisaoSolida == null)
            {
                return;
            }

            var interseccao = Rectangle.Intersect(telaLuta.PersonagemUm.CaixaColisaoSolida.AreaAtual, telaLuta.PersonagemDois.CaixaColisaoSolida.AreaAtual);
            if (interseccao.IsEmpty)
            {
                return;
            }

            // The overlap width is split, the odd unit goes to PersonagemUm, and then both halves
            // are halved again. For example, a width of 9 gives 4 and 4, then 5 and 4, then 2 and
            // 2.
            int deslocamentoUm = interseccao.Width / 2;
            int deslocamentoDois = deslocamentoUm;

            if ((interseccao.Width % 2) > 0)
            {
                deslocamentoUm++;
            }

            deslocamentoUm /= 2;
            deslocamentoDois /= 2;

            // The fighter further left is moved left (negative shift). When both X values are
            // equal, PersonagemUm's facing decides which one moves left.
            if (telaLuta.PersonagemUm.Posicao.X < telaLuta.PersonagemDois.Posicao.X)
            {
                deslocamentoUm *= -1;
            }
            else if (telaLuta.PersonagemUm.Posicao.X > telaLuta.PersonagemDois.Posicao.X)
            {
                deslocamentoDois *= -1;
            }
            else if (telaLuta.PersonagemUm.ViradoParaDireita)
            {
                deslocamentoUm *= -1;
            }
            else
            {
                deslocamentoDois *= -1;
            }

            // testar parede esquerda para o personagem um
            var posicaoFinalUm = (int)telaLuta.PersonagemUm.Posicao.X + deslocamentoUm;
            // If PersonagemUm would pass a wall, both shifts are corrected by the excess, so the
            // gap between them is kept. For example, wall 0, X 1 and shift -2 give an excess of 1,
            // so Um's shift becomes -1 and Dois's shift gains +1.
            if (posicaoFinalUm < telaLuta.Cenario.XParedeEsquerda)
            {
                var relacaoUm = telaLuta.Cenario.XParedeEsquerda - posicaoFinalUm;
                deslocamentoUm += relacaoUm;
                deslocamentoDois += relacaoUm;
            }
            // testar parede direita para o personagem um
            else if (posicaoFinalUm > telaLuta.Cenario.XParedeDireita)
            {
                var relacaoUm = posicaoFinalUm - telaLuta.Cenario.XParedeDireita;
                deslocamentoUm -= relacaoUm;
                deslocamentoDois -= relacaoUm;
            }

            // testar parede esquerda para o personagem dois
            var posicaoFinalDois = (int)telaLuta.PersonagemDois.Posicao.X + deslocamentoDois;
            // PersonagemDois is checked after Um's correction, and its own correction is applied
            // to both shifts in the same way.
            if (posicaoFinalDois < telaLuta.Cenario.XParedeEsquerda)
            {
                var relacaoDois = telaLuta.Cenario.XParedeEsquerda - posicaoFinalDois;
                deslocamentoDois += relacaoDois;
                deslocamentoUm += relacaoDois;
            }
            // testar parede direita para o personagem dois
            else if (posicaoFinalDois > telaLuta.Cenario.XParedeDireita)
            {
                var relacaoDois = posicaoFinalDois - telaLuta.Cenario.XParedeDireita;
                deslocamentoDois -= relacaoDois;
                deslocamentoUm -= relacaoDois;
            }

            // Both positions change only here, once every correction has been made. Y is kept.
            telaLuta.PersonagemUm.Posicao = new Vector2(telaLuta.PersonagemUm.Posicao.X + deslocamentoUm, telaLuta.PersonagemUm.Posicao.Y);
            telaLuta.PersonagemDois.Posicao = new Vector2(telaLuta.PersonagemDois.Posicao.X + deslocamentoDois, telaLuta.PersonagemDois.Posicao.Y);
        }

        public void ProcessarColisoesDeParedes(Entidade entidade)
        {
            // X is clamped to the stage walls; Y is left unchanged.
            if (entidade.Posicao.X < telaLuta.Cenario.XParedeEsquerda)
            {
                entidade.Posicao = new Vector2(telaLuta.Cenario.XParedeEsquerda, entidade.Posicao.Y);
                return;
            }

            if (entidade.Posicao.X > telaLuta.Cenario.XParedeDireita)
            {
                entidade.Posicao = new Vector2(telaLuta.Cenario.XParedeDireita, entidade.Posicao.Y);
                return;
            }
        }
    }
}
