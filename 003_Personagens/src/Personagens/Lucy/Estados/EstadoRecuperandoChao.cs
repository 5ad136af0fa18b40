/*
 * Ground-recovery state. On entry it places the character on the floor line with all motion
 * cleared, then gives it a horizontal push with friction and plays landing and dash effects. Each
 * frame it only runs physics, and when the animation ends it passes control to Gingando.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoRecuperandoChao : EstadoPersonagem
    {
        public EstadoRecuperandoChao(Personagem personagem) : base("RecuperandoChao", "RecuperaQueda", personagem) { }

        #region Propriedades
        private float Atrito => Constantes.Lucy.Float(Id + ".Atrito");
        private float ImpulsoHorizontal => Constantes.Lucy.Float(Id + ".ImpulsoHorizontal");
        #endregion

        #region Métodos
        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("068", 4), new FalaEstado("069", 4), new FalaEstado("015", 4)
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = false;
            // Clearing the physics first removes any fall motion still active, so the later
            // impulse is the only movement left.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0);
            // Y is snapped to the floor height so the landing spark and the dash both start
            // exactly on the ground.
            personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
            CorrigirLado(false);
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            // Here the facing flag is passed without negation, unlike the dash spark in
            // EstadoTrafBaixoEmPe.
            telaLuta.InserirSpark(new Dash(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
        #endregion
    }
}
